/*
 * These tests drive the location scripts through the engine host. Each test builds the example's
 * new game with Play, which saves an edited copy first when edit is given, loads a location and
 * waits until its characters are loaded. Checks then read the live GameContainer through the
 * singletons' instance fields and the Active and Player shortcuts. A call to Host.Frame runs one
 * frame of 0.1 s with Start, Update, coroutines and any pending level load, so a test calls it
 * whenever it expects a result from per-frame code.
 */
using UnityEngine;
using Xunit;

public class LocationTests : GameTest {

	[Fact]
	public void ChangeStatAddsAndSubtractsWithinTheCapsAndWakesAtFull(){
		// The pony starts asleep and in the shower, so the test can check that full energy and
		// full look end both.
		Play(PWGlobal.LocationType.FARM, gc => { gc.ponies[0].sleeping = 1; gc.ponies[0].takingShower = 1; });
		HealthManager.instance.illnessChance = 0;
		// The new game's hunger is 80, as the next test expects, so 80 + 50 must stop at the cap
		// of 100 and 100 - 150 at 0; knowledge must stop at 1000.
		LocationManager.instance.ChangeStat(PWGlobal.StatType.HUNGER, "add", 50);
		Assert.Equal(100, Active.hunger);
		LocationManager.instance.ChangeStat(PWGlobal.StatType.HUNGER, "sub", 150);
		Assert.Equal(0, Active.hunger);
		LocationManager.instance.ChangeStat(PWGlobal.StatType.KNOWLEDGE, "add", 2000);
		Assert.Equal(1000, Active.knowledge);
		LocationManager.instance.ChangeStat(PWGlobal.StatType.ENERGY, "add", 100);
		LocationManager.instance.ChangeStat(PWGlobal.StatType.LOOK, "add", 100);
		Assert.Equal(0, Active.sleeping);
		Assert.Equal(0, Active.takingShower);
		// With the chance at 100, adding sociability is expected to leave the pony healthy while
		// adding hunger gives a stomach ache, so only some stats may bring on illness.
		HealthManager.instance.illnessChance = 100;
		LocationManager.instance.ChangeStat(PWGlobal.StatType.SOCIABILITY, "add", 10);
		Assert.Equal("HEALTH_HEALTHLY", Active.health);
		LocationManager.instance.ChangeStat(PWGlobal.StatType.HUNGER, "add", 10);
		Assert.Equal("HEALTH_STOMACH_ACHE", Active.health);
	}

	[Fact]
	public void ChangeStatWithAnotherOperationChangesNothing(){
		Play(PWGlobal.LocationType.FARM);
		// Only "add" and "sub" are expected to act, so "set" must leave hunger at the new game's
		// 80.
		LocationManager.instance.ChangeStat(PWGlobal.StatType.HUNGER, "set", 10);
		Assert.Equal(80, Active.hunger);
	}

	[Theory]
	[InlineData(0, 70, "HEALTH_HEALTHLY", "MOOD_HUNGRY", "mood_hungry")]
	[InlineData(80, 70, "HEALTH_HEADACHE", "MOOD_ILL", "mood_ill")]
	[InlineData(0, 0, "HEALTH_HEALTHLY", "MOOD_UNHAPPY", "mood_unhappy")]
	public void MoodAndIconFollowTheActivePony(int hunger, int energy, string health, string mood, string icon){
		Play(PWGlobal.LocationType.FARM);
		Active.hunger = hunger;
		Active.energy = energy;
		Active.health = health;
		// The frame gives per-frame code the chance to derive mood and icon from the new stats. In
		// the rows, a headache outranks hunger, and zero energy together with zero hunger gives
		// unhappy.
		Host.Frame();
		Assert.Equal(mood, Active.mood);
		Assert.Equal(icon, InterfaceManager.instance.moodIcon.spriteName);
	}

	[Fact]
	public void CreatePartnerMarriesTheActivePonyToACopyOfTheAIPony(){
		Play(PWGlobal.LocationType.CITY);
		// The first AI look is expected to be a teacher named Daisy. Her copy lands at index 1,
		// the marriage date is the current game time and the dialog is closed.
		LocationManager.instance.CreatePartner(AIManager.instance.looks[0]);
		Pony partner = DataManager.instance.gc.ponies[1];
		Assert.Equal("Daisy", partner.name);
		Assert.Contains((int)PWGlobal.OccupationType.TEACHER, partner.occupationsArray);
		Assert.Equal("MS_MARRIED", Active.maritalStatus);
		Assert.Equal(TimeManager.instance.time, Active.marriedSince);
		Assert.False(DialogManager.instance.dialog.activeSelf);
	}

	/// <summary>
	/// This builds a married pair, two months wed, each with knowledge 700 and 80 money an hour,
	/// which the next test expects to earn a child offer as soon as the city loads.
	/// </summary>
	private static void Couple(GameContainer gc){
		Pony partner = new Pony();
		partner.name = "Daisy";
		gc.ponies = new Pony[]{gc.ponies[0], partner};
		foreach(Pony p in gc.ponies){
			p.maritalStatus = "MS_MARRIED";
			p.marriedSince = gc.info.time.AddMonths(-2);
			p.aspirations = "ASPIRATION_KNOWLEDGE";
			p.knowledge = 700;
			p.moneyPerHour = 80;
		}
	}

	[Fact]
	public void AMarriedCoupleIsOfferedAChildWhichJoinsAfterTheReload(){
		Play(PWGlobal.LocationType.CITY, Couple);
		Assert.True(CongratulationsManager.instance.window.activeSelf);
		Assert.Equal("child", CongratulationsManager.instance.type);
		LocationManager.instance.CreateChild(DataManager.instance.gc.ponies, "Sprout", 1);
		// Host.Frame ends with any level load that was asked for. The wait then covers the
		// reloaded city, whose third pony must be the child at half scale.
		Host.Frame();
		Scenes.RunUntil(() => LocationManager.instance.areCharactersLoaded);
		Pony child = DataManager.instance.gc.ponies[2];
		Assert.Equal(1, child.isChild);
		Assert.Equal(-1, child.cilia);
		Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), Host.Find("Sprout").transform.localScale);
		Assert.Equal(1, DataManager.instance.gc.ponies[0].children);
	}

	[Theory]
	[InlineData("ASPIRATION_KNOWLEDGE", true)]
	[InlineData("ASPIRATION_RELATIONS", true)]
	[InlineData("ASPIRATION_FAMILY", true)]
	[InlineData("ASPIRATION_MONEY", false)]
	[InlineData("ASPIRATION_SPORTSCHAMPION", true)]
	[InlineData("ASPIRATION_FREEDOM", false)]
	[InlineData("ASPIRATION_UNKNOWN", false)]
	public void CheckStatsForChildUsesEachAspirationsGoal(string aspiration, bool expected){
		Play(PWGlobal.LocationType.FARM);
		// The money is set so high that it cannot be what fails a row. The stats are the same in
		// every row, so only the aspiration decides, and money, freedom and unknown aspirations
		// are expected to fail.
		DataManager.instance.gc.info.money = 100000;
		Pony p = new Pony();
		p.aspirations = aspiration;
		p.knowledge = 700;
		p.sociability = 700;
		p.beauty = 600;
		p.condition = 600;
		p.moneyPerHour = 80;
		Assert.Equal(expected, LocationManager.instance.CheckStatsForChild(p));
	}

	[Fact]
	public void QuitSavesAtTheFrameEndThenQuits(){
		Play(PWGlobal.LocationType.FARM);
		Player.transform.position = new Vector3(1, 0, 2);
		// Host.Quit sets quitted only when no OnApplicationQuit handler calls CancelQuit. Quitted
		// being false here means the first quit was cancelled, and being true after one frame
		// means it was completed within that frame, with the save written by then.
		Application.Quit();
		Assert.False(Host.quitted);
		Host.Frame();
		Assert.True(Host.quitted);
		GameContainer saved = Saved();
		Assert.Equal(Scene(PWGlobal.LocationType.FARM), saved.info.lastLocation);
		Assert.Equal(new Vector3(1, 0, 2), saved.ponies[0].position);
		Assert.Equal(1, saved.buildedItems[0].ripePlant);
	}

	[Fact]
	public void FocusLossShowsThePortraitAndSilencesAndReturnRestores(){
		Play(PWGlobal.LocationType.FARM);
		AudioListener.volume = 0.5f;
		// Regaining focus while focused must leave the volume alone. Losing focus shows the
		// portrait, mutes the music and sets the listener to 0, and the next return must restore
		// 0.5 within a frame.
		Host.Send("OnApplicationFocus", true);
		Assert.Equal(0.5f, AudioListener.volume);
		Host.Send("OnApplicationFocus", false);
		Assert.True(PonyLookManager.instance.portrait.activeSelf);
		Assert.True(Host.Find("Music").GetComponent<AudioSource>().mute);
		Assert.Equal(0f, AudioListener.volume);
		Host.Send("OnApplicationFocus", true);
		Host.Frame();
		Assert.False(PonyLookManager.instance.portrait.activeSelf);
		Assert.Equal(0.5f, AudioListener.volume);
	}

	[Fact]
	public void TeleportSavesFadesAndLoadsTheNextLocation(){
		Play(PWGlobal.LocationType.FARM);
		NavMeshAgent agent = Player.GetComponent<NavMeshAgent>();
		LocationManager.instance.ChangeStat(PWGlobal.StatType.HUNGER, "sub", 30);
		// The trigger message is sent directly with the player's collider, in place of a physics
		// contact.
		Host.Find("TeleportToCITY").SendMessage("OnTriggerEnter", Player.GetComponent<Collider>());
		Assert.True(agent.stopped);
		// The save must be written at the trigger, before the load, so the hunger of 80 - 30 = 50
		// is carried into the city.
		Assert.Equal(Scene(PWGlobal.LocationType.FARM), Saved().info.lastLocation);
		Scenes.RunUntil(() => Application.loadedLevelName != Scene(PWGlobal.LocationType.FARM));
		Assert.True(LoadingManager.instance.loadingScreen.activeSelf);
		Scenes.RunUntil(() => LocationManager.instance.areCharactersLoaded);
		Assert.Equal(Scene(PWGlobal.LocationType.CITY), Application.loadedLevelName);
		Assert.Equal(50, Active.hunger);
	}

	[Fact]
	public void TeleportOnTheTutorialFarmShowsWindowTwelveInstead(){
		// With the tutorial scenario at 1 and the tutorial flag off, the teleport is expected to
		// show tutorial window 12 and keep the farm loaded.
		Play(PWGlobal.LocationType.FARM, gc => gc.info.tutorialScenario = 1);
		TutorialManager.instance.tutorial = false;
		Host.Find("TeleportToCITY").SendMessage("OnTriggerEnter", Player.GetComponent<Collider>());
		Host.Frame();
		Assert.Equal(12, TutorialManager.instance.shownWindow);
		Assert.Equal(Scene(PWGlobal.LocationType.FARM), Application.loadedLevelName);
	}

	[Fact]
	public void SpawnPointTakesTheMinigameThenTheMakeoverStudioFirst(){
		// When both flags are set, the minigame is expected to take precedence, putting the pony
		// at (-10, 0, 0). Each flag is cleared once it is used, and the makeover studio alone
		// gives (0, 0, 30).
		Play(PWGlobal.LocationType.CITY, gc => { gc.info.lastMinigame = "Racing"; gc.info.wasInMakeoverStudio = 1; });
		Assert.Equal(new Vector3(-10, 0, 0), Player.transform.position);
		Assert.Equal(string.Empty, DataManager.instance.gc.info.lastMinigame);
		Play(PWGlobal.LocationType.CITY, gc => gc.info.wasInMakeoverStudio = 1);
		Assert.Equal(new Vector3(0, 0, 30), Player.transform.position);
		Assert.Equal(0, DataManager.instance.gc.info.wasInMakeoverStudio);
	}

	[Theory]
	[InlineData(PWGlobal.LocationType.FARM, "(03)City", 0)]
	[InlineData(PWGlobal.LocationType.FARM, "(02)Farm", -1)]
	[InlineData(PWGlobal.LocationType.CITY, "(05)EC", 2)]
	[InlineData(PWGlobal.LocationType.CITY, "", -1)]
	[InlineData(PWGlobal.LocationType.PARK, "(05)EC", 1)]
	[InlineData(PWGlobal.LocationType.EC, "(06)Ponds", 2)]
	[InlineData(PWGlobal.LocationType.PONDS, "(07)Forest", 1)]
	[InlineData(PWGlobal.LocationType.FOREST, "(05)EC", 1)]
	public void SpawnPointFollowsThePreviousLocation(PWGlobal.LocationType scene, string previous, int teleport){
		Play(scene, gc => gc.info.lastLocation = previous);
		// A teleport of -1 means no spawn point is expected, so the pony stays at the origin; that
		// covers a previous location equal to this one or an empty one. Otherwise the spawn point
		// is that entry of the scene's teleport controllers.
		Vector3 expected = teleport < 0 ? Vector3.zero : LocationTeleportsManager.instance.teleportControllers[teleport].spawnPoint.position;
		Assert.Equal(expected, Player.transform.position);
	}
}
