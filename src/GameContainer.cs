/*
 * Defines the save-game data tree that XmlSerializer writes to XML and reads back, with
 * GameContainer as the root holding general info, the player's ponies, the AI ponies, built items
 * and the backpack. Every member is a public field tagged with XmlElement or XmlArrayItem, so the
 * element names in a saved file come from those attribute strings, and renaming one stops older
 * files from loading that value. Because the serializer constructs each object before filling it,
 * a field whose element is missing from the XML keeps its initializer value.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// XmlRoot fixes the root element name, so a saved file must start with a GameContainer element to
/// deserialize into this type.
/// </summary>
[XmlRoot("GameContainer")]
[System.Serializable]
public class GameContainer{

	[XmlElement("generalInfo")]
	public GeneralInfo info;
	
	/// <summary>
	/// XmlArrayItem only names each child "pony"; with no XmlArray attribute the wrapper element
	/// keeps the field name "ponies".
	/// </summary>
	[XmlArrayItem("pony")]
	public Pony[] ponies;
	
	[XmlElement("poniesAI")]
	public PoniesAI poniesAI;
	
	[XmlArrayItem("buildedItem")]
	public BuildedItem[] buildedItems;
	
	[XmlElement("backpack")]
	public Backpack backpack;
	
	[XmlElement("gameId")]
	public string gameId = "0";
	
}

[System.Serializable]
public class BuildedItem{

		[XmlElement("id")]
		public int id;
		[XmlElement("item")]
		public int item;
		[XmlElement("category")]
		public int category;
		[XmlElement("price")]
		public int price;
		
		[XmlElement("name")]
		public string name = string.Empty;
		[XmlElement("position")]
		public Vector3 position = Vector3.zero;
		[XmlElement("rotation")]
		public Vector3 rotation = Vector3.zero;
		/// <summary>
		/// A built item whose file has no scale element loads with Vector3.zero, unlike Pony, which
		/// defaults to Vector3.one.
		/// </summary>
		[XmlElement("scale")]
		public Vector3 scale = Vector3.zero;

		[XmlElement("farmCapacity")]
		public int farmCapacity;
		[XmlElement("poniesInside")]
		public int poniesInside = 0;
		
		[XmlElement("startGrowTime")]
		public DateTime startGrowTime;
		[XmlElement("planted")]
		public int planted = 0;
		[XmlElement("ripePlant")]
		public int ripePlant = 0;
		
	}
	
[System.Serializable]
public class BackpackItem{
		
		[XmlElement("id")]
		public int id;
		[XmlElement("category")]
		public int category;
		[XmlElement("quantity")]
		public int quantity;
		[XmlElement("price")]
		public int price;
		[XmlElement("indexInArray")]
		public int indexInArray = -1;
	}
	
[System.Serializable]
public class Backpack{
		
		[XmlArrayItem("foodItems")]
		public BackpackItem[] foodItems;
		
		[XmlArrayItem("toysItems")]
		public BackpackItem[] toysItems;
		
		[XmlArrayItem("giftsItems")]
		public BackpackItem[] giftsItems;
		
		[XmlArrayItem("hygieneItems")]
		public BackpackItem[] hygieneItems;
		
        /// <summary>
        /// backpackItems starts as an empty list, so it is not null after loading even when its
        /// element is absent, while the four arrays above stay null in that case.
        /// </summary>
        [XmlArrayItem("backpackItems")]
        public List<BackpackItem> backpackItems = new List<BackpackItem>();
	}

[System.Serializable]
public class GeneralInfo{

		/// <summary>
		/// Other controllers use activePony as an index into GameContainer.ponies, so it must stay
		/// within that array's bounds.
		/// </summary>
		[XmlElement("activePony")]
		public int activePony;
		[XmlElement("farmType")]
		public int farmType;
		[XmlElement("money")]
		public int money;
		/// <summary>
		/// composterCount, windmillCount and wellCount are only tested with "&gt; 0" by
		/// PlantGrowController: a composter cuts a day off crop growth, a windmill lets KAISER
		/// plants grow at all, and a well adds 2 to crop yield.
		/// </summary>
		[XmlElement("composterCount")]
		public int composterCount;
		[XmlElement("windmillCount")]
		public int windmillCount;
		[XmlElement("wellCount")]
		public int wellCount;
		[XmlElement("wasInMakeoverStudio")]
		public int wasInMakeoverStudio;
		[XmlElement("lastMinigame")]
		public string lastMinigame = string.Empty;
		[XmlElement("lastLocation")]
		public string lastLocation = string.Empty;
		[XmlElement("time")]
		public DateTime time;
		/// <summary>
		/// 1 while the game follows the tutorial scenario.
		/// </summary>
		[XmlElement("tutorialScenario")]
		public int tutorialScenario;
	}

[System.Serializable]
public class Pony{

		[XmlElement("name")]
		public string name = string.Empty;
		[XmlElement("aspirations")]
		public string aspirations = string.Empty;
		[XmlElement("maritalStatus")]
		public string maritalStatus = string.Empty;
		/// <summary>
		/// A pony loaded without a health element gets this string key instead of an empty one.
		/// </summary>
		[XmlElement("health")]
		public string health = "HEALTH_HEALTHLY";
		[XmlElement("mood")]
		public string mood = string.Empty;
		[XmlElement("customizedPonyLook")]
		public string customizedPonyLook = string.Empty;
		[XmlElement("sex")]
		public int sex;
		[XmlElement("age")]
		public int age;
		[XmlElement("occupation")]
		public int occupation;
		[XmlElement("fur")]
		public int fur;
		[XmlElement("hair")]
		public int hair;
		[XmlElement("tail")]
		public int tail;
		[XmlElement("blanket")]
		public int blanket;
		[XmlElement("cilia")]
		public int cilia;
		[XmlElement("glasses")]
		public int glasses;
		[XmlElement("tattoo")]
		public int tattoo;
		[XmlElement("eyes")]
		public int eyes;
		[XmlElement("furColor")]
		public int furColor;
		[XmlElement("hairColor")]
		public int hairColor;
		[XmlElement("tailColor")]
		public int tailColor;
		[XmlElement("glassesColor")]
		public int glassesColor;
		[XmlElement("hunger")]
		public int hunger;
		[XmlElement("energy")]
		public int energy;
		[XmlElement("look")]
		public int look;
		[XmlElement("beauty")]
		public int beauty;
		/// <summary>
		/// knowledge, beauty, condition and sociability are the only stats
		/// UniversityCourseController compares against course requirements, each with "&gt;=".
		/// </summary>
		[XmlElement("knowledge")]
		public int knowledge;
		[XmlElement("sociability")]
		public int sociability;
		[XmlElement("condition")]
		public int condition;
		/// <summary>
		/// sleeping and takingShower are compared with 0 and 1 by SpeedButtonController, which
		/// disables its button while either is 1.
		/// </summary>
		[XmlElement("sleeping")]
		public int sleeping;
		[XmlElement("takingShower")]
		public int takingShower;
		/// <summary>
		/// -1 means no course; UniversityCourseController allows signing up only while the value is
		/// -1.
		/// </summary>
		[XmlElement("currentCourse")]
		public int currentCourse = -1;
		[XmlElement("moneyPerHour")]
		public int moneyPerHour;
		[XmlElement("children")]
		public int children;
		[XmlElement("isChild")]
		public int isChild;
		[XmlElement("wasChild")]
		public int wasChild;
		[XmlElement("startAge")]
		public int startAge;
		[XmlElement("tutCityVisited")]
		public int tutCityVisited;
		[XmlElement("tutParkVisited")]
		public int tutParkVisited;
		[XmlElement("tutEcVisited")]
		public int tutEcVisited;
		[XmlElement("tutRocksVisited")]
		public int tutRocksVisited;
		[XmlElement("tutForestVisited")]
		public int tutForestVisited;
		/// <summary>
		/// XmlElement on a list writes each int as its own repeated occupationsArray element, with
		/// no wrapper; UniversityCourseController blocks a course whose occupation value is already
		/// in here.
		/// </summary>
		[XmlElement("occupationsArray")]
		public List<int> occupationsArray = new List<int>();
		[XmlElement("position")]
		public Vector3 position = Vector3.zero;
		[XmlElement("rotation")]
		public Vector3 rotation = Vector3.zero;
		/// <summary>
		/// Scale defaults to one so that a pony loaded without a scale element keeps normal size.
		/// </summary>
		[XmlElement("scale")]
		public Vector3 scale = Vector3.one;
		[XmlElement("marriedSince")]
		public DateTime marriedSince;
		[XmlElement("birthday")]
		public DateTime birthday;
	}

[System.Serializable]
public class PonyAI{

		[XmlElement("name")]
		public string name = string.Empty;
		[XmlElement("aspirations")]
		public string aspirations = string.Empty;
		[XmlElement("customizedPonyLook")]
		public string customizedPonyLook = string.Empty;
		[XmlElement("sex")]
		public int sex;
		[XmlElement("age")]
		public int age;
		[XmlElement("occupation")]
		public int occupation;
		[XmlElement("fur")]
		public int fur;
		[XmlElement("hair")]
		public int hair;
		[XmlElement("tail")]
		public int tail;
		[XmlElement("blanket")]
		public int blanket;
		[XmlElement("cilia")]
		public int cilia;
		[XmlElement("glasses")]
		public int glasses;
		[XmlElement("tattoo")]
		public int tattoo;
		[XmlElement("eyes")]
		public int eyes;
		[XmlElement("furColor")]
		public int furColor;
		[XmlElement("hairColor")]
		public int hairColor;
		[XmlElement("tailColor")]
		public int tailColor;
		[XmlElement("glassesColor")]
		public int glassesColor;
	}

[System.Serializable]
public class PoniesAI{

		[XmlArrayItem("ponyAI")]
		public PonyAI[] ponies;
	}

[System.Serializable]
public class Requirements{

		/// <summary>
		/// Pairs a stat with the minimum value a course needs; it has no XML attributes, and
		/// UniversityCourseController checks each entry of its array in CompareState.
		/// </summary>
		public PWGlobal.StatType requirement;
		public int value;
	}
