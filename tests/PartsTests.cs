/*
 * These tests check single scene parts, each on a location loaded by Play from GameTest. Most set
 * a value, run one Host.Frame so that Start and Update get their turn, and read the widgets back;
 * that works because the NGUI widgets here only keep what is set on them. Tweens and coroutines
 * need several frames, so those checks wait with Scenes.RunUntil. Static engine state such as
 * Screen outlives Host.Reset, so a test that changes it restores it itself.
 */
using System;
using UnityEngine;
using Xunit;

public class PartsTests : GameTest {

	[Fact]
	public void MapShowsTheLocationFollowsThePonyAndTogglesThroughTheTween(){
		Play(PWGlobal.LocationType.PARK);
		// The park is expected to use the map texture and content at index 1.
		Assert.Same(MapManager.instance.maps[1], MapManager.instance.currentMap.mainTexture);
		Assert.True(MapManager.instance.mapsContent[1].activeSelf);
		Player.transform.position = new Vector3(10, 0, 20);
		Host.Frame();
		// A single frame is expected to be enough for the map point to follow the pony, giving
		// (40, 80, 0) for (10, 0, 20).
		Assert.Equal(new Vector3(40, 80, 0), MapManager.instance.mapPoint.transform.localPosition);
		MapManager.instance.ToggleMap();
		Scenes.RunUntil(() => MapManager.instance.map);
		Assert.True(InterfaceManager.instance.window);
		// Two toggles in the same frame must still leave the map closing, with the window flag
		// cleared and the panel scaled to zero at the end.
		MapManager.instance.ToggleMap();
		MapManager.instance.ToggleMap();
		Scenes.RunUntil(() => !MapManager.instance.map);
		Assert.False(InterfaceManager.instance.window);
		Assert.Equal(Vector3.zero, MapManager.instance.panel.transform.localScale);
	}

	[Fact]
	public void GateOpensAndClosesWithThePlayer(){
		Play(PWGlobal.LocationType.FARM);
		OpenGateController gate = Find<OpenGateController>("Gate");
		gate.gameObject.SendMessage("OnTriggerEnter", Player.GetComponent<Collider>());
		// The doors are expected to swing in opposite directions, the right one to about +90 and
		// the left one to about -90 on y, and both back to about 0 when the player leaves.
		Scenes.RunUntil(() => gate.doorRight.localEulerAngles.y > 89);
		Assert.True(gate.doorLeft.localEulerAngles.y < -89);
		gate.gameObject.SendMessage("OnTriggerExit", Player.GetComponent<Collider>());
		Scenes.RunUntil(() => gate.doorRight.localEulerAngles.y < 1);
		Assert.True(gate.doorLeft.localEulerAngles.y > -1);
	}

	[Fact]
	public void APlantRipensIsPickedUpAndYields(){
		Play(PWGlobal.LocationType.FARM, gc => gc.buildedItems[0].planted = 0);
		PlantGrowController plant = Find<PlantGrowController>("Carrot bed");
		plant.Plant();
		// Game time moves only through TimeManager, so the plant stays unripe until a whole day is
		// added and a frame has run.
		Host.Frame();
		Assert.Equal(0, plant.ripePlant);
		TimeManager.instance.time = TimeManager.instance.time.AddDays(1);
		Host.Frame();
		Assert.Equal(1, plant.ripePlant);
		Assert.True(plant.plant.activeSelf);
		plant.PickUpPlant();
		Assert.False(plant.plant.activeSelf);
		Assert.Equal(0, plant.ripePlant);
		// A picked carrot hides the plant and resets ripeness, and the harvest is expected to be
		// 5.
		Assert.Equal(5, plant.GetAmount());
	}

	[Theory]
	[InlineData(PWGlobal.PlantType.CARROT, 0, 0, 0.5, false)]
	[InlineData(PWGlobal.PlantType.CARROT, 1, 0, 0.5, true)]
	[InlineData(PWGlobal.PlantType.APPLE, 1, 0, 0.5, false)]
	[InlineData(PWGlobal.PlantType.KAISER, 0, 0, 5, false)]
	[InlineData(PWGlobal.PlantType.KAISER, 0, 1, 2, true)]
	public void RipeningDependsOnComposterAndWindmill(PWGlobal.PlantType type, int composters, int windmills, double days, bool ripe){
		Play(PWGlobal.LocationType.FARM, gc => {
			gc.info.composterCount = composters;
			gc.info.windmillCount = windmills;
			gc.buildedItems[0].item = (int)type;
			gc.buildedItems[0].startGrowTime = gc.info.time.AddDays(-days);
		});
		Assert.Equal(ripe ? 1 : 0, Find<PlantGrowController>("Carrot bed").ripePlant);
	}

	[Fact]
	public void AMushroomStartsRipeAndAWellAddsToVegetablesOnly(){
		Play(PWGlobal.LocationType.FARM, gc => { gc.info.wellCount = 1; gc.buildedItems[0].planted = 0; gc.buildedItems[0].item = (int)PWGlobal.PlantType.MUSHROOM; });
		PlantGrowController plant = Find<PlantGrowController>("Carrot bed");
		// A mushroom is expected to start ripe, and it is expected to regrow within two days of
		// being picked.
		Assert.Equal(1, plant.ripePlant);
		Assert.Equal(5, plant.GetAmount());
		plant.PickUpPlant();
		TimeManager.instance.time = TimeManager.instance.time.AddDays(2);
		Host.Frame();
		Assert.Equal(1, plant.ripePlant);
		plant.plantType = PWGlobal.PlantType.PEA;
		// With one well, the mushroom yields 5 but the same plant read as a pea yields 7, so the
		// well is expected to add two to vegetables only.
		Assert.Equal(7, plant.GetAmount());
	}

	[Fact]
	public void ProgressBarLabelShowsTheChangedValue(){
		Play(PWGlobal.LocationType.FARM);
		UIProgressBar bar = Find<UIProgressBar>("HungerBar");
		// UIProgressBar runs its onChange callbacks inside the setter whenever the clamped value
		// changes, so the label is updated without a frame. A value of 0.5 shows a percentage, and
		// with globalStat set, 0.25 shows 250 out of 1000.
		bar.value = 0.5f;
		Assert.Equal("50%", Find<UILabel>("HungerLabel").text);
		Find<ProgressBarLabelController>("HungerLabel").globalStat = true;
		bar.value = 0.25f;
		Assert.Equal("250/1000", Find<UILabel>("HungerLabel").text);
	}

	[Fact]
	public void SliderColourGoesFromRedToGreen(){
		Play(PWGlobal.LocationType.FARM);
		Find<UISlider>("VolumeSlider").value = 0.8f;
		Host.Frame();
		Color color = Find<UISprite>("Foreground").color;
		Assert.Equal(0.4f, color.r, 3);
		// At 0.8 the foreground is expected to read red 0.4 and green 1, to three places.
		Assert.Equal(1f, color.g, 3);
	}

	[Fact]
	public void SpeedButtonIsDisabledWhileThePonySleeps(){
		Play(PWGlobal.LocationType.FARM);
		Assert.True(Find<UIButton>("SpeedButton").isEnabled);
		Assert.True(Host.Find("Checkmark").activeSelf);
		// Sleeping is expected to disable the speed button and hide its checkmark on the next
		// frame.
		Active.sleeping = 1;
		Host.Frame();
		Assert.False(Find<UIButton>("SpeedButton").isEnabled);
		Assert.False(Host.Find("Checkmark").activeSelf);
	}

	[Fact]
	public void DisabledButtonShowsTheGreySprite(){
		Play(PWGlobal.LocationType.FARM);
		Find<UIButton>("SpeedButton").isEnabled = false;
		Host.Frame();
		// The icon is expected to follow isEnabled within one frame, in both directions.
		Assert.Equal("speed_grey", Find<UISprite>("SpeedIcon").spriteName);
		Find<UIButton>("SpeedButton").isEnabled = true;
		Host.Frame();
		Assert.Equal("speed", Find<UISprite>("SpeedIcon").spriteName);
	}

	[Theory]
	[InlineData("all rules hold", true)]
	[InlineData("course running", false)]
	[InlineData("rule unmet", false)]
	[InlineData("too little money", false)]
	[InlineData("occupation learned", false)]
	public void UniversityCourseShowsItsRulesAndSignsUpOnlyWhenAllHold(string state, bool enabled){
		Play(PWGlobal.LocationType.CITY);
		UniversityCourseController course = Find<UniversityCourseController>("TeacherCourse");
		Assert.Equal("Teacher", course.courseNameLabel.text);
		Assert.Equal("Price: 500", course.coursePriceLabel.text);
		Assert.Equal("Requirements:\nKnowledge: 200\nSociability: 100", course.courseRequirementsLabel.text);
		Assert.Equal("course_teacher", Find<UISprite>("Icon").spriteName);
		// Each row breaks exactly one rule by the smallest step: knowledge 199 against 200, money
		// 499 against 500, a running course, or an occupation already learned. The first row meets
		// every limit exactly.
		Active.knowledge = state == "rule unmet" ? 199 : 200;
		Active.sociability = 100;
		Active.currentCourse = state == "course running" ? 2 : -1;
		DataManager.instance.gc.info.money = state == "too little money" ? 499 : 500;
		if(state == "occupation learned"){
			Active.occupationsArray.Add((int)PWGlobal.OccupationType.TEACHER);
		}
		course.CompareRequirements();
		Assert.Equal(enabled, course.courseSignUp.isEnabled);
	}

	[Fact]
	public void WindmillTurnsAtItsSpeed(){
		Play(PWGlobal.LocationType.FARM);
		Transform blades = Find<WindmillController>("Windmill").windmill;
		float before = blades.localEulerAngles.x;
		Host.Frame();
		// One frame lasts Host.frameTime, 0.1 s, and must turn the blades by -0.5 on x.
		Assert.Equal(-0.5f, blades.localEulerAngles.x - before, 3);
	}

	[Fact]
	public void CabinetDoorsShowAndHideTheAchievements(){
		Play(PWGlobal.LocationType.FARM);
		InterfaceManager.instance.window = true;
		// The cabinet's tween callbacks are sent by name, so the achievements show and hide
		// without the doors actually moving.
		Host.Find("Cabinet").SendMessage("OnFinishedOpeningDoors");
		Assert.True(AchievementsManager.instance.achievements.activeSelf);
		Host.Find("Cabinet").SendMessage("OnFinishedClosingDoors");
		Assert.False(AchievementsManager.instance.achievements.activeSelf);
		Assert.False(InterfaceManager.instance.window);
	}

	[Fact]
	public void JoystickTakesItsOtherPositionsOnNarrowScreens(){
		Screen.width = 1024;
		Screen.height = 768;
		// Screen's fields are static and Host.Reset leaves them alone, so the finally block
		// restores 1280 by 720 for the tests that follow. At the narrower size the joystick is
		// expected at (-400, -300, 0), with its tween aiming at (-300, -200, 0).
		try {
			Play(PWGlobal.LocationType.FARM);
		} finally {
			Screen.width = 1280;
			Screen.height = 720;
		}
		TweenPosition joystick = Find<TweenPosition>("Joystick");
		Assert.Equal(new Vector3(-400, -300, 0), joystick.transform.localPosition);
		Assert.Equal(new Vector3(-300, -200, 0), joystick.to);
	}

	[Fact]
	public void LanternHaloShinesAtNightOnly(){
		Play(PWGlobal.LocationType.FARM);
		Behaviour halo = Find<LanternHaloController>("Lantern").halo;
		Assert.False(halo.enabled);
		// At 19:00 the halo is expected to be switched on by the next frame.
		TimeManager.instance.time = new DateTime(2026, 5, 1, 19, 0, 0);
		Host.Frame();
		Assert.True(halo.enabled);
	}

	[Fact]
	public void LoadingCloudsStartFromTheBeginningAndStop(){
		Play(PWGlobal.LocationType.FARM);
		LoadingCloudsController clouds = LoadingManager.instance.clouds;
		Transform cloud = clouds.cloudsTP[0].transform;
		Assert.NotEqual(Vector3.zero, cloud.localPosition);
		// Before StartClouds the cloud is away from zero; StartClouds must reset its position at
		// once without waiting for a frame.
		clouds.StartClouds();
		Assert.Equal(Vector3.zero, cloud.localPosition);
		// Host runs Update only on objects active in the hierarchy, and the clouds move only once
		// the loading screen is switched on. After one frame the cloud should be at (4, 0, 0), and
		// after StopClouds it should stay there.
		LoadingManager.instance.loadingScreen.SetActive(true);
		Host.Frame();
		Assert.Equal(new Vector3(4, 0, 0), cloud.localPosition);
		clouds.StopClouds();
		Host.Frame();
		Assert.Equal(new Vector3(4, 0, 0), cloud.localPosition);
	}
}
