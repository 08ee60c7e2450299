/*
 * Drives a location scene's lifecycle and the active save's pony data. Start loads the queued
 * save, time and backpack, then farm buildings or AI pony looks depending on the scene, and starts
 * character loading. CharactersLoaded sets the flag that lets Update recompute the active pony's
 * mood every frame. ChangeStat, CreatePartner and CreateChild edit the shared
 * DataManager.instance.gc pony array, either in place or by swapping in a longer copy. Quitting is
 * held back until a coroutine has saved the game.
 */
using UnityEngine;
using System.Collections;

public class LocationManager : MonoBehaviour {

	public static LocationManager instance;
	public GameObject[] farmTerrains;

    /// <summary>
    /// A non-empty value here overrides whatever save id was queued before the scene loaded.
    /// </summary>
    private string GAME_ID = string.Empty;
	private int minMonthsToHaveChild = 1;

	private string gameId;
	public bool areCharactersLoaded = false;

	private PWGlobal.MoodType mood;

	private void Awake(){
		instance = this;
	}

	private void Start(){
		if(GAME_ID != string.Empty){
			DataManager.gameIdToLoad = GAME_ID;
		}
		// With no queued save id nothing is loaded and characters never load, so
		// areCharactersLoaded stays false and UpdateMood never runs.
		if(DataManager.gameIdToLoad != null){
			// The save is loaded first because LoadFarmTerrain and the character coroutine below
			// read DataManager.instance.gc.
			DataManager.instance.LoadGame();
			TimeManager.instance.InitTime();
			BackpackManager.instance.LoadBackpack();
			if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.FARM.ToString()]){
				BuildManager.instance.LoadBuildedItems();
				LoadFarmTerrain();
			}
			if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.PARK.ToString()] ||
				Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.EC.ToString()] ||
				Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.PONDS.ToString()] ||
				Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.FOREST.ToString()] ||
				Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.CITY.ToString()]){
					AIManager.instance.SetPoniesLook();
			}
			InterfaceManager.instance.InitiateInterface();
			// Runs as a coroutine, so Start returns before the characters exist; mood updates wait
			// until CharactersLoaded sets areCharactersLoaded.
			StartCoroutine(CharactersManager.instance.LoadCharacters(DataManager.instance.gc.ponies));
		}
	}

	private void Update(){
		if(areCharactersLoaded){
			UpdateMood();
		}
	}

	public void CharactersLoaded(bool state){
		PonyLookManager.instance.IsActive(true);
		areCharactersLoaded = state;
		LoadingManager.instance.HideLoading();
	}

	public void StartGame(){
		LoadingManager.instance.loading = false;
		HotKeyManager.instance.EnableAllKeys();
		if(!PWUtilities.IsMobile()){
			Screen.showCursor = true;
		}
		// Child eligibility is checked in every location except the farm, so a qualifying pair
		// sees the congratulation on entering any other scene.
		if(Application.loadedLevelName != PWGlobal.Location[PWGlobal.LocationType.FARM.ToString()]){
			CheckIfCanHaveChild();
		}
		// During the tutorial, entering a location sets the matching visited flag on the active
		// pony, with PONDS setting tutRocksVisited. Other scenes set no flag but still show the
		// info window.
		if(TutorialManager.instance.IsTutorialScenario()){
			if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.CITY.ToString()]){
				DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].tutCityVisited = 1;
			} else if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.PARK.ToString()]){
				DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].tutParkVisited = 1;
			} else if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.EC.ToString()]){
				DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].tutEcVisited = 1;
			} else if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.PONDS.ToString()]){
				DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].tutRocksVisited = 1;
			} else if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.FOREST.ToString()]){
				DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].tutForestVisited = 1;
			}
			TutorialManager.instance.ShowLocationInfoWindow();
		}
		StartCoroutine(WaitAndDisablePonyPortrait());
	}

	/// <summary>
	/// Every terrain is deactivated first so that only the one indexed by the saved farmType stays
	/// active; an out-of-range farmType throws after all have been hidden.
	/// </summary>
	private void LoadFarmTerrain(){
		for(int i = 0; i < farmTerrains.Length; i++){
			farmTerrains[i].SetActive(false);
		}
		farmTerrains[DataManager.instance.gc.info.farmType].SetActive(true);
	}

	public void ChangeStat(PWGlobal.StatType type, string operation, int amount){
		ChangeStat(DataManager.instance.gc.info.activePony, type, operation, amount);
	}

	/// <summary>
	/// Applies an "add" or "sub" change to one stat of the pony at ponyIndex; any other operation
	/// string changes nothing. Hunger, energy and look are clamped to 0..100, the rest to 0..1000.
	/// Each "add" except sociability first rolls a random illness tied to that stat. Example:
	/// hunger 95 plus 10 gives 105, clamped to 100; hunger 5 minus 10 gives 0.
	/// </summary>
	public void ChangeStat(int ponyIndex, PWGlobal.StatType type, string operation, int amount){
		if(type == PWGlobal.StatType.HUNGER){
			if(operation == "add"){
				HealthManager.instance.RandomIllness(PWGlobal.IllnessType.TOOTH_ACHE);
				HealthManager.instance.RandomIllness(PWGlobal.IllnessType.STOMACH_ACHE);
				DataManager.instance.gc.ponies[ponyIndex].hunger += amount;
				if(DataManager.instance.gc.ponies[ponyIndex].hunger > 100){
					DataManager.instance.gc.ponies[ponyIndex].hunger = 100;
				}
			} else if(operation == "sub"){
				DataManager.instance.gc.ponies[ponyIndex].hunger -= amount;
				if(DataManager.instance.gc.ponies[ponyIndex].hunger < 0){
					DataManager.instance.gc.ponies[ponyIndex].hunger = 0;
				}
			}	
		} else if(type == PWGlobal.StatType.ENERGY){
			if(operation == "add"){
				HealthManager.instance.RandomIllness(PWGlobal.IllnessType.HEADACHE);
				DataManager.instance.gc.ponies[ponyIndex].energy += amount;
				if(DataManager.instance.gc.ponies[ponyIndex].energy > 100){
					DataManager.instance.gc.ponies[ponyIndex].energy = 100;
					// The pony wakes only when the add pushed energy past 100 and it is the
					// active, sleeping pony. A result of exactly 100 skips this block, so the pony
					// does not wake.
					if(DataManager.instance.gc.ponies[ponyIndex].sleeping == 1 && DataManager.instance.gc.info.activePony == ponyIndex){
						ActionsManager.instance.WakeUp();
					}
				}
			} else if(operation == "sub"){
				DataManager.instance.gc.ponies[ponyIndex].energy -= amount;
				if(DataManager.instance.gc.ponies[ponyIndex].energy < 0){
					DataManager.instance.gc.ponies[ponyIndex].energy = 0;
				}
			}	
		} else if(type == PWGlobal.StatType.LOOK){
			if(operation == "add"){
				HealthManager.instance.RandomIllness(PWGlobal.IllnessType.HAIR_LOSS);
				DataManager.instance.gc.ponies[ponyIndex].look += amount;
				if(DataManager.instance.gc.ponies[ponyIndex].look > 100){
					DataManager.instance.gc.ponies[ponyIndex].look = 100;
					if(DataManager.instance.gc.ponies[ponyIndex].takingShower == 1 && DataManager.instance.gc.info.activePony == ponyIndex){
						ActionsManager.instance.EndShower();
					}
				}
			} else if(operation == "sub"){
				DataManager.instance.gc.ponies[ponyIndex].look -= amount;
				if(DataManager.instance.gc.ponies[ponyIndex].look < 0){
					DataManager.instance.gc.ponies[ponyIndex].look = 0;
				}
			}	
		} else if(type == PWGlobal.StatType.BEAUTY){
			if(operation == "add"){
				HealthManager.instance.RandomIllness(PWGlobal.IllnessType.ALLERGY);
				DataManager.instance.gc.ponies[ponyIndex].beauty += amount;
				if(DataManager.instance.gc.ponies[ponyIndex].beauty > 1000){
					DataManager.instance.gc.ponies[ponyIndex].beauty = 1000;
				}
			} else if(operation == "sub"){
				DataManager.instance.gc.ponies[ponyIndex].beauty -= amount;
				if(DataManager.instance.gc.ponies[ponyIndex].beauty < 0){
					DataManager.instance.gc.ponies[ponyIndex].beauty = 0;
				}
			}	
		} else if(type == PWGlobal.StatType.KNOWLEDGE){
			if(operation == "add"){
				HealthManager.instance.RandomIllness(PWGlobal.IllnessType.HEADACHE);
				DataManager.instance.gc.ponies[ponyIndex].knowledge += amount;
				if(DataManager.instance.gc.ponies[ponyIndex].knowledge > 1000){
					DataManager.instance.gc.ponies[ponyIndex].knowledge = 1000;
				}
			} else if(operation == "sub"){
				DataManager.instance.gc.ponies[ponyIndex].knowledge -= amount;
				if(DataManager.instance.gc.ponies[ponyIndex].knowledge < 0){
					DataManager.instance.gc.ponies[ponyIndex].knowledge = 0;
				}
			}	
		} else if(type == PWGlobal.StatType.SOCIABILITY){
			if(operation == "add"){
				DataManager.instance.gc.ponies[ponyIndex].sociability += amount;
				if(DataManager.instance.gc.ponies[ponyIndex].sociability > 1000){
					DataManager.instance.gc.ponies[ponyIndex].sociability = 1000;
				}
			} else if(operation == "sub"){
				DataManager.instance.gc.ponies[ponyIndex].sociability -= amount;
				if(DataManager.instance.gc.ponies[ponyIndex].sociability < 0){
					DataManager.instance.gc.ponies[ponyIndex].sociability = 0;
				}
			}	
		} else if(type == PWGlobal.StatType.CONDITION){
			if(operation == "add"){
				HealthManager.instance.RandomIllness(PWGlobal.IllnessType.CUT);
				DataManager.instance.gc.ponies[ponyIndex].condition += amount;
				if(DataManager.instance.gc.ponies[ponyIndex].condition > 1000){
					DataManager.instance.gc.ponies[ponyIndex].condition = 1000;
				}
			} else if(operation == "sub"){
				DataManager.instance.gc.ponies[ponyIndex].condition -= amount;
				if(DataManager.instance.gc.ponies[ponyIndex].condition < 0){
					DataManager.instance.gc.ponies[ponyIndex].condition = 0;
				}
			}	
		}
	}

	/// <summary>
	/// Picks a mood from the active pony's hunger, energy, look and health. Happy needs all three
	/// stats non-zero and health "HEALTH_HEALTHLY". Exactly one zero stat with that health gives
	/// hungry, tired or dirty, and any other health string gives ill. Example: hunger 0 and energy
	/// 0 while healthy match none of the first five branches, so the mood is UNHAPPY.
	/// </summary>
	private void UpdateMood(){
		if(DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].hunger != 0 &&
			DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].energy != 0 &&
			DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].look != 0 &&
			DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].health == "HEALTH_HEALTHLY"){
			mood = PWGlobal.MoodType.HAPPY;
		} else if(DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].hunger == 0 &&
			DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].energy != 0 &&
			DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].look != 0 &&
			DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].health == "HEALTH_HEALTHLY"){
			mood = PWGlobal.MoodType.HUNGRY;
		} else if(DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].hunger != 0 &&
			DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].energy == 0 &&
			DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].look != 0 &&
			DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].health == "HEALTH_HEALTHLY"){
			mood = PWGlobal.MoodType.TIRED;
		} else if(DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].hunger != 0 &&
			DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].energy != 0 &&
			DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].look == 0 &&
			DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].health == "HEALTH_HEALTHLY"){
			mood = PWGlobal.MoodType.DIRTY;
		} else if(DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].health != "HEALTH_HEALTHLY"){
			mood = PWGlobal.MoodType.ILL;
		} else {
			mood = PWGlobal.MoodType.UNHAPPY;
		}
		// The same int index selects the saved mood string and the HUD icon, so both tables must
		// follow MoodType's order.
		DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].mood = PWGlobal.Mood[(int)mood];
		InterfaceManager.instance.moodIcon.spriteName = PWGlobal.MoodIconName[(int)mood];
	}

	/// <summary>
	/// Builds a married partner from an AI pony, with its name passed through Localization, and
	/// appends it to the save. The partner and the active pony both get the current time as
	/// marriedSince, which CheckIfCanHaveChild later measures from.
	/// </summary>
	public void CreatePartner(PonyAI ponyAI) {
		Pony partner = new Pony();
		partner.name = Localization.Get(ponyAI.name);
		partner.sex = ponyAI.sex;
		partner.age = ponyAI.age;
		partner.aspirations = ponyAI.aspirations;
		partner.occupation = ponyAI.occupation;
		partner.occupationsArray.Add(ponyAI.occupation);
		partner.maritalStatus = PWGlobal.MaritalStatusType.MS_MARRIED.ToString();
		partner.fur = ponyAI.fur;
		partner.hair = ponyAI.hair;
		partner.tail = ponyAI.tail;
		partner.blanket = ponyAI.blanket;
		partner.cilia = ponyAI.cilia;
		partner.glasses = ponyAI.glasses;
		partner.tattoo = ponyAI.tattoo;
		partner.eyes = ponyAI.eyes;
		partner.furColor = ponyAI.furColor;
		partner.hairColor = ponyAI.hairColor;
		partner.tailColor = ponyAI.tailColor;
		partner.glassesColor = ponyAI.glassesColor;
		partner.customizedPonyLook = ponyAI.customizedPonyLook;
		partner.position = Vector3.zero;
		partner.rotation = Vector3.zero;
		partner.scale = Vector3.one;
		partner.marriedSince = TimeManager.instance.time;
		
		// Arrays have a fixed size, so a copy one slot longer is made. Existing ponies keep their
		// indices, activePony stays valid, and the partner takes the last slot.
		Pony[] tempPonies = DataManager.instance.gc.ponies;
		Pony[] newPonies = new Pony[tempPonies.Length + 1];
		for(int i = 0; i < tempPonies.Length; ++i) {
			newPonies[i] = tempPonies[i];
		}
		newPonies[newPonies.Length - 1] = partner;
		DataManager.instance.gc.ponies = newPonies;
		DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].maritalStatus = PWGlobal.MaritalStatusType.MS_MARRIED.ToString();
		DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].marriedSince = TimeManager.instance.time;
		DialogManager.instance.CleanAfterCreatePartner();
	}

	/// <summary>
	/// parents must hold at least two entries, because every inherited trait reads index 0 or 1.
	/// Each trait picks its parent with a separate int Random.Range(0, 2), whose upper bound is
	/// excluded. ponyIndex is drawn once and used only for glassesColor.
	/// </summary>
	public void CreateChild(Pony[] parents, string childName, int childSex){
		Pony child = new Pony();
		int ponyIndex = Random.Range(0, 2);
		child.isChild = 1;
		child.name = childName;
		child.sex = childSex;
		child.age = 1;
		child.aspirations = parents[Random.Range(0,2)].aspirations;
		child.occupation = parents[Random.Range(0,2)].occupation;
		child.maritalStatus = PWGlobal.MaritalStatusType.MS_SINGLE.ToString();
		// Sex 0 sets fur and cilia to 0. Any other value sets cilia to -1 and leaves fur at its
		// default.
		if(childSex == 0){
			child.fur = 0;
			child.cilia = 0;
		} else {
			child.cilia = -1;
		}
		child.hair = parents[Random.Range(0, 2)].hair;
		child.tail = parents[Random.Range(0, 2)].tail;
		child.blanket = -1;
		child.glasses = -1;
		child.tattoo = -1;
		child.eyes = parents[Random.Range(0, 2)].eyes;
		child.furColor = parents[Random.Range(0, 2)].furColor;
		child.hairColor = parents[Random.Range(0, 2)].hairColor;
		child.tailColor = parents[Random.Range(0, 2)].tailColor;
		child.glassesColor = parents[ponyIndex].glassesColor;
		child.customizedPonyLook = PWUtilities.CreateCustomizedPonyLook(child);
		child.position = Vector3.zero;
		child.rotation = Vector3.zero;
		child.scale = new Vector3(0.5f, 0.5f ,0.5f);
		child.wasChild = 1;
		child.birthday = TimeManager.instance.time;
		child.startAge = 1;

		// This is the same grow-by-one copy as in CreatePartner, but each existing pony's children
		// counter goes up by one during the copy. The child takes the last slot.
		Pony[] tempPonies = DataManager.instance.gc.ponies;
        Pony[] newPonies = new Pony[tempPonies.Length + 1];
        for (int i = 0; i < tempPonies.Length; ++i) {
            newPonies[i] = tempPonies[i];
            newPonies[i].children += 1;
        }
        newPonies[newPonies.Length - 1] = child;
        DataManager.instance.gc.ponies = newPonies;
		CongratulationsManager.instance.Load();
	}

	/// <summary>
	/// allowQuitting lets the application close; isQuitting ensures only one save coroutine starts,
	/// however many quit requests arrive.
	/// </summary>
	private bool allowQuitting = false;
	private bool isQuitting = false;

	/// <summary>
	/// The first quit request starts the save, and every request is cancelled until that save sets
	/// allowQuitting. The coroutine's own Application.Quit re-enters here with both flags true, and
	/// the exit then goes through.
	/// </summary>
	void OnApplicationQuit() {
		if(!isQuitting) {
			StartCoroutine(WaitSaveAndQuit());
			isQuitting = true;
		}
		if(!allowQuitting) {
			Application.CancelQuit();
		}
	}
	
	private IEnumerator WaitSaveAndQuit() {
		yield return new WaitForEndOfFrame();
		if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.FARM.ToString()]){
			BuildManager.instance.DestroyCurrentGo();
			BuildManager.instance.SaveBuildedItems();
		}
		PauseManager.instance.SaveGame();
		allowQuitting = true;
		Application.Quit();
	}

	/// <summary>
	/// Losing focus turns the portrait on; regaining focus turns it off again after the frame ends.
	/// </summary>
	private void OnApplicationFocus(bool focusStatus){
		if(focusStatus){
			StartCoroutine(WaitAndDisablePonyPortrait());
		} else {
			PonyLookManager.instance.IsActive(true);
		}
	}

	public IEnumerator WaitAndDisablePonyPortrait(){
		yield return new WaitForEndOfFrame();
		PonyLookManager.instance.IsActive(false);
	}
	/// <summary>
	/// The congratulation is shown only when four things hold. The save has exactly two ponies, and
	/// pony 0 is married with no children. At least minMonthsToHaveChild calendar months have
	/// passed. Both ponies pass CheckStatsForChild.
	/// </summary>
	public void CheckIfCanHaveChild(){
		bool allStatsChecked = false;
		if(DataManager.instance.gc.ponies.Length == 2){
			if(DataManager.instance.gc.ponies[0].maritalStatus == PWGlobal.MaritalStatusType.MS_MARRIED.ToString()){
				if(DataManager.instance.gc.ponies[0].children == 0){
					// Each date becomes a single month count and the counts are subtracted,
					// ignoring days. Example: marriage in month 11 of year Y and now month 1 of
					// year Y+1 give (12Y+12+1) - (12Y+11) = 2, which meets the minimum of 1.
					int actionCooldownInMonths = (TimeManager.instance.time.Year * 12 + TimeManager.instance.time.Month) - (DataManager.instance.gc.ponies[0].marriedSince.Year * 12 + DataManager.instance.gc.ponies[0].marriedSince.Month);
					if(actionCooldownInMonths >= minMonthsToHaveChild) {
						if(CheckStatsForChild(DataManager.instance.gc.ponies[0]) && CheckStatsForChild(DataManager.instance.gc.ponies[1])){
							allStatsChecked = true;
						}
					
					}
				}
			}
		}

		if(allStatsChecked){
			CongratulationsManager.instance.Show("child");
		}
	}

	/// <summary>
	/// Most aspirations need one stat threshold plus at least 80 money per hour, and an unlisted
	/// aspiration string returns false. The money aspiration checks the shared save money with a
	/// 100 per hour income. Freedom checks beauty and sociability with no income test.
	/// </summary>
	public bool CheckStatsForChild(Pony p) {
		bool b = false;
		switch(p.aspirations) {
			case "ASPIRATION_KNOWLEDGE":
				if(p.knowledge >= 700 && p.moneyPerHour >= 80) {
					b = true;
				}
				break;
			case "ASPIRATION_RELATIONS":
				if(p.sociability >= 700 && p.moneyPerHour >= 80) {
					b = true;
				}
				break;
			case "ASPIRATION_FAMILY":
				if(p.beauty >= 600 && p.moneyPerHour >= 80) {
					b = true;
				}
				break;
			case "ASPIRATION_MONEY":
				if(DataManager.instance.gc.info.money >= 100000 && p.moneyPerHour >= 100) {
					b = true;
				}
				break;
			case "ASPIRATION_SPORTSCHAMPION":
				if(p.condition >= 600 && p.moneyPerHour >= 80) {
					b = true;
				}
				break;
			case "ASPIRATION_FREEDOM":
				if(p.beauty >= 700 && p.sociability >= 700) {
					b = true;
				}
				break;
		}
		return b;
	}
}
