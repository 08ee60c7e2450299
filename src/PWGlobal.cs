using System.Collections.Generic;

/// <summary>
/// The game's shared types and tables. Each table is indexed by its enum's integer value, so the
/// two must stay in the same order.
/// </summary>
public class PWGlobal {

	public enum LocationType {FARM, CITY, PARK, EC, PONDS, FOREST}

	// Location type names to scene names.
	public static Dictionary<string, string> Location = new Dictionary<string, string>(){
		{"FARM", "(02)Farm"},
		{"CITY", "(03)City"},
		{"PARK", "(04)Park"},
		{"EC", "(05)EC"},
		{"PONDS", "(06)Ponds"},
		{"FOREST", "(07)Forest"}
	};

	public enum MoodType {HAPPY, HUNGRY, TIRED, DIRTY, ILL, UNHAPPY}

	public static string[] Mood = {"MOOD_HAPPY", "MOOD_HUNGRY", "MOOD_TIRED", "MOOD_DIRTY", "MOOD_ILL", "MOOD_UNHAPPY"};

	public static string[] MoodIconName = {"mood_happy", "mood_hungry", "mood_tired", "mood_dirty", "mood_ill", "mood_unhappy"};

	public enum OccupationType {UNEMPLOYED, FARMER, GARDENER, TEACHER, DOCTOR}

	public static string[] Occupation = {"OCCUPATION_UNEMPLOYED", "OCCUPATION_FARMER", "OCCUPATION_GARDENER", "OCCUPATION_TEACHER", "OCCUPATION_DOCTOR"};

	public enum PlantType {PUMPKIN, CARROT, CABBAGE, TOMATO, PEA, APPLE, PEAR, PEACH, MUSHROOM, KAISER}

	// Scenes store a course's requirements by these numbers.
	public enum StatType {HUNGER, ENERGY, LOOK, BEAUTY = 4, CONDITION = 5, KNOWLEDGE = 6, SOCIABILITY = 7}

	public enum IllnessType {TOOTH_ACHE, STOMACH_ACHE, HEADACHE, HAIR_LOSS, ALLERGY, CUT}

	public enum MaritalStatusType {MS_SINGLE, MS_MARRIED}
}
