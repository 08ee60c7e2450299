/*
 * Registers, with Host, one builder per scene name: two logo scenes, one scene for each location
 * type and a demo-over scene. Each builder makes the GameObjects and components the scripts look
 * up and fills their fields as a scene file would. Location builds the same managers and interface
 * for every location, takes its teleports from the exits table, and adds extras for the farm and
 * the city. NewGame writes a fresh save, and RunUntil with Make and Add serve both the builders
 * and the program.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part of the game: the build order of its scenes, with a builder for each that makes the
/// objects and the wiring that the scripts look up, as the engine's scene files would.
/// </summary>
public static class Scenes {

	// The locations each location's teleports lead to, in the order of their teleportControllers.
	private static Dictionary<PWGlobal.LocationType, PWGlobal.LocationType[]> exits = new Dictionary<PWGlobal.LocationType, PWGlobal.LocationType[]>(){
		{PWGlobal.LocationType.FARM, new[]{PWGlobal.LocationType.CITY}},
		{PWGlobal.LocationType.CITY, new[]{PWGlobal.LocationType.FARM, PWGlobal.LocationType.PARK, PWGlobal.LocationType.EC}},
		{PWGlobal.LocationType.PARK, new[]{PWGlobal.LocationType.CITY, PWGlobal.LocationType.EC, PWGlobal.LocationType.PONDS}},
		{PWGlobal.LocationType.EC, new[]{PWGlobal.LocationType.CITY, PWGlobal.LocationType.PARK, PWGlobal.LocationType.FOREST}},
		{PWGlobal.LocationType.PONDS, new[]{PWGlobal.LocationType.PARK, PWGlobal.LocationType.FOREST}},
		{PWGlobal.LocationType.FOREST, new[]{PWGlobal.LocationType.PONDS, PWGlobal.LocationType.EC}}
	};

	/// <summary>
	/// The demo variant is the second logo scene, which adds a DemoManager. The last scene holds
	/// only a "DemoOver" object.
	/// </summary>
	public static void Register(){
		Host.AddScene("(00)Logo Play Shop", () => Logo(false));
		Host.AddScene("(01)Logo", () => Logo(true));
		// Enum.GetValues yields FARM through FOREST in declaration order, and since C# 5 each
		// iteration has its own type variable, so every lambda builds its own location.
		foreach(PWGlobal.LocationType type in Enum.GetValues(typeof(PWGlobal.LocationType))){
			// The lookup uses the enum name as the key, so a location type without an entry in
			// PWGlobal.Location throws KeyNotFoundException here.
			Host.AddScene(PWGlobal.Location[type.ToString()], () => Location(type));
		}
		Host.AddScene("Demo", () => Make("DemoOver"));
	}

	/// <summary>
	/// Writes a new save as the game's menu would and chooses it: one pony, a planted carrot bed
	/// sown two days before and a backpack item.
	/// </summary>
	public static GameContainer NewGame(){
		GameContainer gc = new GameContainer();
		gc.info = new GeneralInfo();
		gc.info.money = 1000;
		gc.info.farmType = 1;
		// This sets the starting game clock; TimeManager.InitTime copies it on load, and the
		// carrot bed's sowing time is counted back from it.
		gc.info.time = new DateTime(2026, 5, 1, 8, 0, 0);
		Pony pony = new Pony();
		pony.name = "Stardust";
		pony.aspirations = "ASPIRATION_KNOWLEDGE";
		pony.maritalStatus = PWGlobal.MaritalStatusType.MS_SINGLE.ToString();
		pony.hunger = 80;
		pony.energy = 70;
		pony.look = 60;
		// None of the look fields are set above, so the joined look string holds their default
		// values.
		pony.customizedPonyLook = PWUtilities.CreateCustomizedPonyLook(pony);
		gc.ponies = new Pony[]{pony};
		gc.poniesAI = new PoniesAI();
		// Two AI entries match the two AIPony objects each location makes; AIManager pairs them by
		// index and renames the objects through Localization using these keys.
		gc.poniesAI.ponies = new PonyAI[]{new PonyAI(), new PonyAI()};
		gc.poniesAI.ponies[0].name = "AI_PONY_DAISY";
		gc.poniesAI.ponies[0].occupation = (int)PWGlobal.OccupationType.TEACHER;
		gc.poniesAI.ponies[1].name = "AI_PONY_CLOVER";
		BuildedItem bed = new BuildedItem();
		bed.name = "Carrot bed";
		// Category 2 equals BuildManager.plantCategory, so on load the item gets a
		// PlantGrowController whose plant type is the PlantType number in item.
		bed.category = 2;
		bed.item = (int)PWGlobal.PlantType.CARROT;
		bed.position = new Vector3(5, 0, 5);
		bed.scale = Vector3.one;
		bed.planted = 1;
		// Sown two days before the game clock starts, so growth has had that long to progress when
		// the farm loads.
		bed.startGrowTime = gc.info.time.AddDays(-2);
		gc.buildedItems = new BuildedItem[]{bed};
		gc.backpack = new Backpack();
		BackpackItem apples = new BackpackItem();
		apples.quantity = 3;
		apples.price = 10;
		gc.backpack.backpackItems.Add(apples);
		// The file is named after gc.gameId, and gameIdToLoad is then set to the same id, so
		// DataManager.LoadGame reads back exactly this file.
		XmlSerializationHelper.CreateXML(XmlSerializationHelper.SerializeObject(gc, typeof(GameContainer)), DataManager.SaveFolder(), gc.gameId + ".xml");
		DataManager.gameIdToLoad = gc.gameId;
		return gc;
	}

	/// <summary>
	/// The condition is tested before every frame, so a condition that is already true runs no
	/// frames. After 1000 frames it returns anyway, so callers must check the state themselves.
	/// </summary>
	public static void RunUntil(Func<bool> done){
		for(int i = 0; i < 1000 && !done(); i++){
			Host.Frame();
		}
	}

	/// <summary>
	/// Unity's bool conversion treats a destroyed component like null, so either case makes a root
	/// object.
	/// </summary>
	public static GameObject Make(string name, Component parent = null){
		GameObject go = new GameObject(name);
		go.transform.parent = parent ? parent.transform : null;
		return go;
	}

	public static T Add<T>(string name, Component parent = null) where T : Component {
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// czas_wyswietlania is set to one second; only the demo variant wires a DemoManager into
	/// dManager.
	/// </summary>
	private static void Logo(bool demo){
		LogoManager logo = Add<LogoManager>("LogoManager");
		logo.logo = Add<UITexture>("Logo");
		logo.colorCzarny = new Color(0, 0, 0, 1);
		logo.colorBialy = new Color(1, 1, 1, 1);
		logo.czas_wyswietlania = 1f;
		if(demo){
			logo.dManager = logo.gameObject.AddComponent<DemoManager>();
		}
		Add<MusicController>("Music");
	}

	private static void Location(PWGlobal.LocationType type){
		// All core managers share one object, and each one's static instance points at its
		// component here once its Awake has run.
		GameObject managers = Make("Managers");
		LocationManager location = managers.AddComponent<LocationManager>();
		managers.AddComponent<DataManager>();
		managers.AddComponent<TimeManager>();
		managers.AddComponent<BackpackManager>();
		managers.AddComponent<BuildManager>();
		managers.AddComponent<CharactersManager>();
		managers.AddComponent<HotKeyManager>();
		managers.AddComponent<HealthManager>();
		managers.AddComponent<ActionsManager>();
		managers.AddComponent<PauseManager>();
		AIManager ai = managers.AddComponent<AIManager>();
		ai.ponies = new GameObject[]{Make("AIPony0"), Make("AIPony1")};
		MinigameTeleportsManager minigames = managers.AddComponent<MinigameTeleportsManager>();
		// MinigameTeleportsManager matches spawn point names against the save's last minigame, so
		// this point's name is what counts.
		minigames.spawnPoints = new Transform[]{Make("Racing").transform};
		minigames.spawnPoints[0].position = new Vector3(-10, 0, 0);
		TutorialManager tutorial = managers.AddComponent<TutorialManager>();
		tutorial.infoWindow = Make("InfoWindow");
		tutorial.infoWindow.SetActive(false);
		// The location's info window number is the enum's integer value, for example CITY gives 1.
		tutorial.locationInfoWindow = (int)type;

		InterfaceManager ui = Add<InterfaceManager>("Interface");
		// The HUD starts inactive, and InterfaceManager.InitiateInterface turns it on.
		ui.hud = Make("HUD");
		ui.hud.SetActive(false);
		ui.moodIcon = Add<UISprite>("MoodIcon", ui.hud.transform);
		Add<PonyLookManager>("PonyLook").portrait = Make("Portrait", ui.hud.transform);
		UIProgressBar bar = Add<UIProgressBar>("HungerBar", ui.hud.transform);
		ProgressBarLabelController barLabel = Add<ProgressBarLabelController>("HungerLabel", bar);
		barLabel.gameObject.AddComponent<UILabel>();
		// Every change of the hunger bar refreshes the label beneath it.
		bar.onChange.Add(barLabel.RefreshValue);
		UISlider slider = Add<UISlider>("VolumeSlider", ui.hud.transform);
		Add<UISprite>("Foreground", slider);
		slider.gameObject.AddComponent<SliderColorController>();
		UIButton speed = Add<UIButton>("SpeedButton", ui.hud.transform);
		speed.gameObject.AddComponent<SpeedButtonController>();
		Make("Checkmark", speed).SetActive(false);
		UISprite speedIcon = Add<UISprite>("SpeedIcon", speed);
		speedIcon.spriteName = "speed";
		speedIcon.gameObject.AddComponent<SpriteDisabledController>();
		TweenPosition joystick = Add<TweenPosition>("Joystick", ui.hud.transform);
		joystick.enabled = false;
		joystick.from = new Vector3(-500, -250, 0);
		JoystickPositionController joystickPosition = joystick.gameObject.AddComponent<JoystickPositionController>();
		joystickPosition.position4by3From = new Vector3(-400, -300, 0);
		joystickPosition.position4by3To = new Vector3(-300, -200, 0);

		LoadingManager loading = Add<LoadingManager>("Loading");
		// The loading screen starts active with loading set, and LoadingManager.HideLoading closes
		// both it and the clouds.
		loading.loading = true;
		loading.loadingScreen = Make("LoadingScreen");
		loading.clouds = Add<LoadingCloudsController>("Clouds", loading.loadingScreen.transform);
		loading.clouds.cloudsTP = new TweenPosition[]{Add<TweenPosition>("Cloud0", loading.clouds), Add<TweenPosition>("Cloud1", loading.clouds)};
		foreach(TweenPosition cloud in loading.clouds.cloudsTP){
			// Each cloud tweens toward x = 800 over 20 seconds.
			cloud.duration = 20;
			cloud.to = new Vector3(800, 0, 0);
		}
		Add<SceneFadeInOut>("Fade").fade = Add<UITexture>("FadeTexture");
		Add<DialogManager>("Dialog").dialog = Make("DialogWindow");
		CongratulationsManager congratulations = Add<CongratulationsManager>("Congratulations");
		congratulations.window = Make("CongratulationsWindow");
		congratulations.window.SetActive(false);
		AchievementsManager achievements = Add<AchievementsManager>("Achievements");
		achievements.achievements = Make("AchievementsWindow");
		achievements.achievements.SetActive(false);
		Add<CabinetController>("Cabinet");
		Add<MusicController>("Music");
		Add<LanternHaloController>("Lantern").halo = Make("Halo").AddComponent<Behaviour>();

		LocationTeleportsManager teleports = Add<LocationTeleportsManager>("Teleports");
		// One teleport per exit, in table order. Teleport i stands at x = 20 × (i + 1), and its
		// spawn point is 3 units behind it, turned 180 degrees. For example, the city's exit to
		// the park is at (40, 0, 0).
		PWGlobal.LocationType[] to = exits[type];
		teleports.teleportControllers = new LocationTeleportController[to.Length];
		for(int i = 0; i < to.Length; i++){
			LocationTeleportController teleport = Add<LocationTeleportController>("TeleportTo" + to[i], teleports);
			teleport.transform.position = new Vector3(20 * (i + 1), 0, 0);
			teleport.levelToLoad = PWGlobal.Location[to[i].ToString()];
			teleport.spawnPoint = Make("SpawnPoint", teleport).transform;
			teleport.spawnPoint.localPosition = new Vector3(0, 0, -3);
			teleport.spawnPoint.localEulerAngles = new Vector3(0, 180, 0);
			teleports.teleportControllers[i] = teleport;
		}

		// Only the farm gets terrains, a gate and a windmill, and it returns before the map is
		// made, so the farm has no map.
		if(type == PWGlobal.LocationType.FARM){
			location.farmTerrains = new GameObject[]{Make("Terrain0"), Make("Terrain1"), Make("Terrain2")};
			OpenGateController gate = Add<OpenGateController>("Gate");
			gate.doorLeft = Make("DoorLeft", gate).transform;
			gate.doorRight = Make("DoorRight", gate).transform;
			Add<WindmillController>("Windmill").windmill = Make("Blades").transform;
			return;
		}
		MapManager map = Add<MapManager>("Map");
		map.panel = Add<UIPanel>("MapPanel", map);
		// The map panel's scale tween starts disabled from zero, and when it finishes it calls
		// back into MapManager.
		TweenScale mapTween = map.panel.gameObject.AddComponent<TweenScale>();
		mapTween.enabled = false;
		mapTween.from = Vector3.zero;
		mapTween.onFinished.Add(map.TweenScaleFinished);
		map.mapPoint = Make("MapPoint", map.panel);
		map.currentMap = Add<UITexture>("CurrentMap", map.panel);
		map.maps = new Texture2D[5];
		map.mapsContent = new GameObject[5];
		// Map i belongs to location i + 1, CITY through FOREST; for example, i = 0 gives the
		// texture name "MapCITY".
		for(int i = 0; i < 5; i++){
			map.maps[i] = new Texture2D();
			map.maps[i].name = "Map" + (PWGlobal.LocationType)(i + 1);
			map.mapsContent[i] = Make("MapContent" + i, map.panel);
			map.mapsContent[i].SetActive(false);
		}
		// Only the city gets the makeover studio exit and a teacher course costing 500 and lasting
		// 40 hours, which needs knowledge 200 and sociability 100.
		if(type == PWGlobal.LocationType.CITY){
			teleports.makeoverStudioSpawnPoint = Make("MakeoverStudioExit").transform;
			teleports.makeoverStudioSpawnPoint.position = new Vector3(0, 0, 30);
			UniversityCourseController course = Make("TeacherCourse").AddComponent<UniversityCourseController>();
			course.courseNameLabel = Add<UILabel>("Name", course);
			course.coursePriceLabel = Add<UILabel>("Price", course);
			course.courseHoursLabel = Add<UILabel>("Hours", course);
			course.courseRequirementsLabel = Add<UILabel>("Requirements", course);
			course.courseSignUp = Add<UIButton>("SignUp", course);
			Add<UISprite>("Icon", course);
			course.iconName = "course_teacher";
			course.occ = PWGlobal.OccupationType.TEACHER;
			course.coursePrice = 500;
			course.courseHoursAmount = 40;
			course.requirements = new Requirements[]{new Requirements(), new Requirements()};
			course.requirements[0].requirement = PWGlobal.StatType.KNOWLEDGE;
			course.requirements[0].value = 200;
			course.requirements[1].requirement = PWGlobal.StatType.SOCIABILITY;
			course.requirements[1].value = 100;
		}
	}
}
