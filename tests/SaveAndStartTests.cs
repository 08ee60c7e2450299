/*
 * xUnit tests that drive the game's start-up path: saving and reloading a game container, the XML
 * helpers behind save files, the logo scenes that write preferences and choose the next scene, and
 * location and game start once a save is loaded. Most tests use helpers from the GameTest base to
 * load scenes and step frames. They then assert on the singleton managers and static settings
 * those scenes leave behind.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveAndStartTests : GameTest {

	[Fact]
	public void SaveFileRoundTripsAGame(){
		Scenes.NewGame();
		GameContainer gc = Saved();
		Assert.Equal("Stardust", gc.ponies[0].name);
		Assert.Equal(-1, gc.ponies[0].currentCourse);
		Assert.Equal(new Vector3(5, 0, 5), gc.buildedItems[0].position);
		Assert.Equal(1, gc.buildedItems[0].planted);
		Assert.Equal(3, gc.backpack.backpackItems[0].quantity);
		Assert.Equal("AI_PONY_DAISY", gc.poniesAI.ponies[0].name);
		// The raw file text is checked as well, so the position must be written as an x element
		// and not only come back through deserialization.
		Assert.Contains("<x>5</x>", XmlSerializationHelper.LoadXML(DataManager.SaveFolder(), "0.xml"));
	}

	[Fact]
	public void ModifyXmlRenamesAnExistingSaveOnlyAndLoadXmlThrowsForAMissingFile(){
		string folder = DataManager.SaveFolder();
		// This rename runs before any 0.xml exists, and the test requires that it creates no
		// 1.xml.
		XmlSerializationHelper.ModifyXML("new", folder, "0.xml", "1.xml");
		Assert.False(File.Exists(Path.Combine(folder, "1.xml")));
		XmlSerializationHelper.CreateXML("old", folder, "0.xml");
		XmlSerializationHelper.ModifyXML("new", folder, "0.xml", "1.xml");
		// After a real rename the old name is gone, so loading it must throw
		// FileNotFoundException.
		Assert.False(File.Exists(Path.Combine(folder, "0.xml")));
		Assert.Equal("new", XmlSerializationHelper.LoadXML(folder, "1.xml"));
		Assert.Throws<FileNotFoundException>(() => XmlSerializationHelper.LoadXML(folder, "0.xml"));
	}

	[Fact]
	public void FirstLogoWritesMissingPrefsMakesFoldersFadesAndLoadsTheNextScene(){
		// A preset MusicVolume must survive the logo scene's filling-in of missing prefs. Its 80
		// becomes 0.8 in SettingsManager, and the SoundVolume of 50 that gets written shows up as
		// a listener volume of 0.5.
		PreviewLabs.PlayerPrefs.SetInt("MusicVolume", 80);
		Load("(00)Logo Play Shop");
		Assert.Equal(80, PreviewLabs.PlayerPrefs.GetInt("MusicVolume"));
		Assert.Equal(0.8f, SettingsManager.musicVolume, 3);
		Assert.Equal(0.5f, AudioListener.volume, 3);
		Assert.Contains("SoundVolume=50", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
		Assert.True(Directory.Exists(Path.Combine(Application.persistentDataPath, "Avatars")));
		UITexture logo = Find<UITexture>("Logo");
		// At 3.5 seconds the logo is still fully lit with red at 1, and by the time level 1 loads
		// it has faded to 0.
		Scenes.RunUntil(() => Time.timeSinceLevelLoad >= 3.5f);
		Assert.Equal(1f, logo.color.r, 3);
		Scenes.RunUntil(() => Application.loadedLevel == 1);
		Assert.Equal(0f, logo.color.r, 3);
		Assert.Equal("(01)Logo", Application.loadedLevelName);
	}

	[Fact]
	public void LaterLogoLoadsTheNextSceneWhileTheDemoRuns(){
		Load("(01)Logo");
		// With no DemoStartTime record, the logo moves on to the farm scene and stores a start
		// time.
		Scenes.RunUntil(() => Application.loadedLevel != 1);
		Assert.Equal(Scene(PWGlobal.LocationType.FARM), Application.loadedLevelName);
		Assert.NotEqual(string.Empty, PreviewLabs.PlayerPrefs.GetString("DemoStartTime"));
	}

	[Theory]
	[InlineData("2020-01-01T00:00:00.0000000Z")]
	[InlineData("2999-01-01T00:00:00.0000000Z")]
	[InlineData("unreadable")]
	public void LaterLogoLoadsDemoWhenTheDemoIsOverOrItsRecordIsBad(string record){
		// A past, far-future or unparseable record each sends the logo to the Demo scene instead.
		PreviewLabs.PlayerPrefs.SetString("DemoStartTime", record);
		Load("(01)Logo");
		Scenes.RunUntil(() => Application.loadedLevel != 1);
		Assert.Equal("Demo", Application.loadedLevelName);
	}

	[Fact]
	public void LocationStartLoadsTheSaveOnTheFarm(){
		GameContainer gc = Play(PWGlobal.LocationType.FARM);
		Assert.Equal(new System.DateTime(2026, 5, 1), TimeManager.instance.time.Date);
		Assert.Equal(8, TimeManager.instance.hours);
		Assert.Same(gc.backpack, BackpackManager.instance.backpack);
		Assert.True(Host.Find("Terrain1").activeSelf);
		Assert.False(Host.Find("Terrain0").activeSelf);
		Assert.Equal(PWGlobal.PlantType.CARROT, Find<PlantGrowController>("Carrot bed").plantType);
		Assert.True(Host.Find("HUD").activeSelf);
		Assert.Equal("Player", Player.tag);
		Assert.Equal("MOOD_HAPPY", Active.mood);
	}

	[Fact]
	public void LocationStartStylesTheAIPoniesAndLoadsCharactersOverFrames(){
		Scenes.NewGame();
		DataManager.gameIdToLoad = "0";
		Load(Scene(PWGlobal.LocationType.PARK));
		// Characters load over two frames: after the first frame one character exists but
		// areCharactersLoaded is still false.
		Host.Frame();
		Assert.Equal("Daisy", AIManager.instance.ponies[0].name);
		Assert.Single(CharactersManager.instance.characters);
		Assert.False(LocationManager.instance.areCharactersLoaded);
		Host.Frame();
		Assert.True(LocationManager.instance.areCharactersLoaded);
	}

	[Fact]
	public void GameStartAfterLoadingSetsTutorialFlagsAndHidesThePortrait(){
		// The tutorial scenario is set on the container before start, and the shown tutorial
		// window matches the location's int value.
		Play(PWGlobal.LocationType.PONDS, gc => gc.info.tutorialScenario = 1);
		Assert.False(LoadingManager.instance.loading);
		Assert.True(HotKeyManager.instance.keysEnabled);
		Assert.True(Screen.showCursor);
		Assert.Equal(1, Active.tutRocksVisited);
		Assert.Equal((int)PWGlobal.LocationType.PONDS, TutorialManager.instance.shownWindow);
		Assert.False(PonyLookManager.instance.portrait.activeSelf);
	}

	[Fact]
	public void MusicKeepsOneInstanceAcrossScenesWithTheSettingsVolume(){
		Load("(00)Logo Play Shop");
		GameObject music = Host.Find("Music");
		// The volume set after the logo scene must reach the same Music object once the farm scene
		// loads. Because ignoreListenerVolume is set, AudioListener.volume does not scale it.
		SettingsManager.musicVolume = 0.8f;
		Load(Scene(PWGlobal.LocationType.FARM));
		Host.Frame();
		Assert.Equal(0.8f, music.GetComponent<AudioSource>().volume);
		Assert.True(music.GetComponent<AudioSource>().ignoreListenerVolume);
		Object.Destroy(music);
		Assert.Null(Host.Find("Music"));
	}
}
