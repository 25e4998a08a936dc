/*
 * Drives the Level1 and LevelFailed scenes through the Game harness with text commands such as
 * wait, click, enter, exit, touch, drag, hold and key. It then checks object state, PlayerPrefs
 * keys, static fields and Engine.SceneName. Most tests start through Level, which sets the
 * selection statics and clicks past the opening panels. The intro, weather and fail-page tests
 * build Game directly so those early frames stay visible. Game.Do returns the log text its
 * commands produced, and tests search it for tagged lines such as scene, sound, url or error.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class TrackTests
{
	/// <summary>
	/// Builds the scene named "Level" plus n and passes prefs straight to Game; callers give key
	/// then value, as in Level(1, "Duel", "1").
	/// </summary>
	static Game Level(int n = 1, params string[] prefs)
	{
		var game = new Game("Level" + n, prefs);
		// The selection statics are set before the first Do call, so the frames that call runs
		// already see train 1 and level n.
		TrainSelection.trainno = 1;
		LevelSelection1.level = n;
		game.Do("wait 5", "click ContinueBtn");
		// Only level 1 shows SliderPopUpPanel, which needs one more second and a click before play
		// starts.
		if (n == 1) game.Do("wait 1", "click SliderPopUpPanel");
		return game;
	}

	/// <summary>
	/// A track counts as active when its MeshCollider is enabled; the switch tests read and preset
	/// exactly this flag.
	/// </summary>
	static bool On(string track) { return Game.Obj(track).GetComponent<MeshCollider>().enabled; }

	static Vector3 At(string name) { return Game.Any(name).transform.position; }

	[Fact]
	public void IntroGlidesFadesAndHandsTheTrainOver()
	{
		// Game is built directly so the intro plays untouched; its timing is checked at 1, 3.5 and
		// 4.5 seconds.
		var game = new Game("Level1");
		game.Do("wait 1");
		// At 1 second Intro must be near z -26.5, to one decimal place, and BlackImage must not be
		// enabled yet.
		Assert.Equal(-26.5f, At("Intro").z, 1);
		Assert.False(Game.Tex("BlackImage").enabled);
		game.Do("wait 2.5");
		Assert.True(Game.Tex("BlackImage").enabled);
		Assert.True(Game.Tex("BlackImage").color.a > 0.1f);
		// Train control and CamFollow stay off until Intro is inactive, by 4.5 seconds.
		Assert.False(Game.Any("Trainengines").GetComponent<ChangeTheTrain>().enabled);
		game.Do("wait 1");
		Assert.False(Game.Any("Intro").activeSelf);
		Assert.True(Game.Any("Trainengines").GetComponent<ChangeTheTrain>().enabled);
		Assert.True(Game.Obj("Main Camera").GetComponent<CamFollow>().enabled);
	}

	[Fact]
	public void TouchingTheTrainBodyHandsOverAtOnce()
	{
		var game = new Game("Level1");
		// Touching Body_Main01 at 0.5 seconds ends the intro at once, with the same handover as
		// the timed path.
		game.Do("wait 0.5", "touch Intro Body_Main01");
		Assert.False(Game.Any("Intro").activeSelf);
		Assert.True(Game.Any("Trainengines").GetComponent<ChangeTheTrain>().enabled);
		Assert.True(Game.Obj("Main Camera").GetComponent<CamFollow>().enabled);
	}

	[Theory]
	[InlineData(1, 1, "Rain", "Snow", 0.1f, 0.1f)]
	[InlineData(2, 0, "Snow", "Rain", 0.6f, 0.5f)]
	public void WeatherAndModeSetTheEffectAndTheLight(int weather, int mode, string shown, string hidden, float exposure, float light)
	{
		// Case 1: weather 1 and mode 1 give Rain, exposure and light 0.1 and a gray tint. Case 2:
		// weather 2 and mode 0 give Snow, exposure 0.6, light 0.5 and a white tint.
		var game = new Game("Level1");
		// The statics are set after the scene is built but before its first frame runs, and that
		// frame applies them.
		weatherConditionSet.Weathernumber = weather;
		weatherConditionSet.Modenumber = mode;
		game.Do("wait 0.5");
		Assert.True(Game.Obj("Intro/" + shown + "(Clone)") != null);
		Assert.Null(Game.Obj("Intro/" + hidden + "(Clone)"));
		Assert.Equal(exposure, RenderSettings.skybox.GetFloat("_Exposure"), 3);
		Assert.Equal(light, Game.Obj("Directional Light").GetComponent<Light>().intensity, 3);
		var tint = mode == 1 ? Color.gray : Color.white;
		// The check covers every material on Buildings, not just the first.
		Assert.All(Game.Obj("Buildings").GetComponent<Renderer>().materials, m => Assert.Equal(tint, m.color));
	}

	[Fact]
	public void LeftButtonAtALeftSwitchSwapsTheTrack()
	{
		var game = Level();
		game.Do("enter LeftSwitch", "wait 0.5");
		Assert.True(On("LeftSwitchOldTrack"));
		// Holding LeftBtn for 0.3 seconds inside LeftSwitch moves the enabled collider from the
		// old track to the new one.
		game.Do("hold LeftBtn 0.3");
		Assert.False(On("LeftSwitchOldTrack"));
		Assert.True(On("LeftSwitchNewTrack"));
	}

	[Theory]
	[InlineData("LeftSwitch", "drag Controller 0.03 0.1", false)]
	[InlineData("RightSwitch", "drag Controller 0.2 0.1", false)]
	[InlineData("DuelSwitch", "hold LeftBtn 0.3", true)]
	[InlineData("DuelSwitch", "hold RightBtn 0.3", false)]
	public void SwitchTakesTheWayAsked(string sw, string move, bool oldOn)
	{
		var game = Level();
		// Both colliders are preset opposite to the expected result, so a pass proves the move
		// changed them. Example: DuelSwitch with RightBtn has oldOn false, so the old track starts
		// on and must end off, with the new track on.
		Game.Obj(sw + "OldTrack").GetComponent<MeshCollider>().enabled = !oldOn;
		Game.Obj(sw + "NewTrack").GetComponent<MeshCollider>().enabled = oldOn;
		game.Do("enter " + sw, move);
		Assert.Equal(oldOn, On(sw + "OldTrack"));
		Assert.Equal(!oldOn, On(sw + "NewTrack"));
	}

	[Fact]
	public void DuelLeftOverFromAnEarlierLevelIsCleared()
	{
		// Duel starts at 1, as if left over from an earlier level. Pressing LeftBtn with no duel
		// switch near must log no error and reset Duel to 0.
		var game = Level(1, "Duel", "1");
		Assert.DoesNotContain("[error]", game.Do("hold LeftBtn 0.3", "wait 0.5"));
		Assert.Equal(0, PlayerPrefs.GetInt("Duel"));
	}

	[Fact]
	public void SpeedZoneUnderTheSignedLimitEarnsXp()
	{
		var game = Level();
		// With the throttle untouched, 5.1 seconds in the zone after a sign of limit 40 gives +10
		// XP and leaves NormalSpeed at 0.
		game.Do("enter SpeedLimitSign", "enter SpeedZone", "wait 5.1");
		Assert.Equal(40, PlayerPrefs.GetInt("BrakeValue"));
		Assert.Equal("40", Game.Text("SpeedLimit"));
		Assert.Equal(10, PlayerPrefs.GetInt("LevelXp"));
		Assert.Equal(0, PlayerPrefs.GetInt("NormalSpeed"));
	}

	[Fact]
	public void SpeedZoneOverTheLimitCostsXp()
	{
		var game = Level();
		// Dragging SliderThumb high and waiting 2 seconds lifts Checking.MappedSpeed above 40, so
		// 3.1 seconds in the zone gives -6 XP and sets NormalSpeed to 1.
		game.Do("drag SliderThumb 0.9 0.45", "wait 2", "enter SpeedLimitSign", "enter SpeedZone", "wait 3.1");
		Assert.True(Checking.MappedSpeed > 40);
		Assert.Equal(-6, PlayerPrefs.GetInt("LevelXp"));
		Assert.Equal(1, PlayerPrefs.GetInt("NormalSpeed"));
	}

	[Fact]
	public void HornInItsZoneGivesXpOnceAndLightsToggle()
	{
		var game = Level();
		// A press 4 seconds before entering HornTrigger earns nothing. The press inside it gives
		// 50 XP, removes the trigger and spawns XPPop. A later press therefore adds nothing.
		game.Do("click HornBtn", "wait 4", "enter HornTrigger");
		Assert.Equal(0, PlayerPrefs.GetInt("LevelXp"));
		game.Do("click HornBtn");
		Assert.Equal(50, PlayerPrefs.GetInt("LevelXp"));
		Assert.Null(Game.Obj("HornTrigger"));
		Assert.NotNull(Game.Obj("XPPop(Clone)"));
		game.Do("wait 4", "click HornBtn");
		Assert.Equal(50, PlayerPrefs.GetInt("LevelXp"));
		// Each click of LightsBtn flips both the LightOn pref and the Headlights object.
		game.Do("click LightsBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("LightOn"));
		Assert.True(Game.Any("Headlights").activeSelf);
		game.Do("click LightsBtn");
		Assert.Equal(0, PlayerPrefs.GetInt("LightOn"));
		Assert.False(Game.Any("Headlights").activeSelf);
	}

	[Fact]
	public void StoppingAtBothStationsWithEnoughXpCompletesTheLevel()
	{
		var game = Level();
		// A 6-second stop at Station1 logs the passengers line, removes LevelFail and the
		// barricade and hides the station mesh.
		var said = game.Do("enter Station1/LevelComplete", "wait 6");
		Assert.Contains("Passengers walk off", said);
		Assert.Null(Game.Obj("Station1/LevelFail"));
		Assert.Null(Game.Obj("Station1/baricade"));
		Assert.False(Game.Obj("Station1").GetComponent<MeshRenderer>().enabled);
		float z = At("DropChars1").z;
		game.Do("wait 3");
		// DropChars1 keeps moving toward +z after the stop, and MorePassengers is shown.
		Assert.True(At("DropChars1").z > z);
		Assert.True(Game.Shown("MorePassengers"));
		// XP is raised to 100 so the Station2 stop passes. The scene is still Level1 after 8
		// seconds, and the LevelComplete load is logged within one more second.
		PlayerPrefs.SetInt("LevelXp", 100);
		said = game.Do("exit Station1/LevelComplete", "enter Station2/LevelComplete", "wait 8");
		Assert.Equal("Level1", Engine.SceneName);
		said += game.Do("wait 1");
		Assert.Contains("[scene] LevelComplete", said);
	}

	[Fact]
	public void LeavingAStopEarlyDoesNotCountAndItCannotBeRetried()
	{
		var game = Level();
		// Leaving after 2 seconds does not count. The second entry 4 seconds later does nothing in
		// 10 seconds, so the barricade stays and no passenger message appears.
		var said = game.Do("enter Station1/LevelComplete", "wait 2", "exit Station1/LevelComplete", "wait 4",
			"enter Station1/LevelComplete", "wait 10");
		Assert.DoesNotContain("Passengers walk off", said);
		Assert.NotNull(Game.Obj("Station1/baricade"));
		Assert.False(Game.Shown("MorePassengers"));
	}

	[Fact]
	public void LastStopWithTooLittleXpFailsTheLevel()
	{
		var game = Level();
		// LevelXp is never raised here, so the 9.5-second stop at Station2 fails with condition 4
		// and the title Level Fail.
		game.Do("enter Station1/LevelComplete", "wait 6", "exit Station1/LevelComplete", "enter Station2/LevelComplete", "wait 9.5");
		Assert.Equal("LevelFailed", Engine.SceneName);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelFailCondition"));
		Assert.Equal("Level Fail", Game.Text("failtextmain"));
	}

	[Fact]
	public void SignalTurnsRedThenGreenWhenTheAiTrainCrosses()
	{
		var game = Level();
		// The SignalSet pref holds 1 while red, 2 while green and 0 after the 5.2-second reset,
		// when the lamp objects are gone.
		game.Do("enter SignalTrigger1");
		Assert.Equal(1, PlayerPrefs.GetInt("SignalSet"));
		Assert.True(Game.Shown("RedSignal"));
		Assert.NotNull(Game.Obj("SignalSet/RedLamp"));
		// The crossing collider is entered with AITrain as the other body. This swaps to green,
		// removes AiTrack and removes the collider itself, so the player's train can pass.
		game.Do("enter MoveAITrain", "enter SignalSet/SignalCrossingLevelfail AITrain");
		Assert.Equal(2, PlayerPrefs.GetInt("SignalSet"));
		Assert.True(Game.Shown("GreenSignal"));
		Assert.False(Game.Shown("RedSignal"));
		Assert.Null(Game.Obj("AiTrack"));
		Assert.NotNull(Game.Obj("OurTrack"));
		Assert.Null(Game.Obj("SignalSet/SignalCrossingLevelfail"));
		game.Do("wait 5.2");
		Assert.Equal(0, PlayerPrefs.GetInt("SignalSet"));
		Assert.False(Game.Shown("GreenSignal"));
		Assert.Null(Game.Obj("SignalSet/GreenLamp"));
	}

	[Fact]
	public void SecondCrossingShowsGreenAgain()
	{
		var game = Level();
		// After a full cycle, leaving and re-entering SignalTrigger1 and letting AITrain touch it
		// turns the set green again and restores GreenLamp.
		game.Do("enter SignalTrigger1", "enter MoveAITrain", "enter SignalSet/SignalCrossingLevelfail AITrain", "wait 5.2",
			"exit SignalTrigger1", "enter SignalTrigger1", "enter SignalTrigger1 AITrain");
		Assert.Equal(2, PlayerPrefs.GetInt("SignalSet"));
		Assert.True(Game.Shown("GreenSignal"));
		Assert.NotNull(Game.Obj("SignalSet/GreenLamp"));
	}

	[Fact]
	public void SecondSignalSetTurnsGreenForTheSecondAiTrain()
	{
		var game = Level();
		// The second set uses the objects with suffix 1, AITrain2 and its own pref key
		// SignalSetNew, so it runs apart from the first.
		game.Do("enter SignalTrigger2");
		Assert.True(Game.Shown("RedSignal1"));
		Assert.NotNull(Game.Obj("SignalSetNew/RedLamp1"));
		game.Do("enter MoveAITrain1", "enter SignalSetNew/SignalCrossingLevelfail AITrain2");
		Assert.True(Game.Shown("GreenSignal1"));
		Assert.Null(Game.Obj("AiTrack1"));
		Assert.NotNull(Game.Obj("OurTrack1"));
		Assert.Null(Game.Obj("SignalSetNew/SignalCrossingLevelfail"));
		game.Do("wait 5.2");
		Assert.Equal(0, PlayerPrefs.GetInt("SignalSetNew"));
		Assert.False(Game.Shown("GreenSignal1"));
	}

	[Fact]
	public void AiTrainAppearsWithItsTyresDriven()
	{
		var game = Level();
		Assert.False(Game.Any("AITrain").activeSelf);
		game.Do("enter MoveAITrain", "wait 1");
		Assert.True(Game.Any("AITrain").activeSelf);
		// All eight tyres, Tyre1 to Tyre8, must have AiTrainMove enabled and spin faster than 1
		// radian per second after 1 second.
		for (int i = 1; i <= 8; i++) {
			var tyre = Game.Obj("AITrain/Tyre" + i);
			Assert.True(tyre.GetComponent<AiTrainMove>().enabled);
			Assert.True(tyre.GetComponent<Rigidbody>().angularVelocity.magnitude > 1);
		}
	}

	[Fact]
	public void OtherAiTriggersStartTheirTrainsAndDestroyThisHidesOne()
	{
		var game = Level();
		float z1 = At("DummyTrain1").z, z2 = At("DummyTrain2").z;
		// Within 1 second each dummy train moves more than 5 units, DummyTrain1 toward +z and
		// DummyTrain2 toward -z.
		game.Do("enter MoveAITrain1", "enter MoveDummyAiTrainZPlus", "enter MoveDummyAiTrainZMinus", "wait 1");
		Assert.True(Game.Any("AITrain2").activeSelf);
		Assert.True(At("DummyTrain1").z > z1 + 5);
		Assert.True(At("DummyTrain2").z < z2 - 5);
		// DestroyThis hit by AITrain leaves it inactive; Game.Any still finds it afterward.
		game.Do("enter MoveAITrain", "enter DestroyThis AITrain");
		Assert.False(Game.Any("AITrain").activeSelf);
	}

	[Fact]
	public void HittingAnObstacleCrashesIntoLevelFailed()
	{
		var game = Level();
		// After an obstacle hit, view 6, an explosion, kinematic rigidbodies and the crash sound
		// come within 2 seconds. The scene switch comes between 2 and 2.4 seconds.
		var said = game.Do("enter Obstacle", "wait 2");
		Assert.Equal(6, CamFollow.camview);
		Assert.NotNull(Game.Obj("Explosion(Clone)"));
		Assert.All(Game.Obj("Train (1)").GetComponentsInChildren<Rigidbody>(), r => Assert.True(r.isKinematic));
		Assert.Contains("[sound] trainCrash01", said);
		Assert.Equal("Level1", Engine.SceneName);
		game.Do("wait 0.4");
		Assert.Equal("LevelFailed", Engine.SceneName);
		Assert.Equal("CRASH", Game.Text("failtextmain"));
	}

	[Fact]
	public void CrossingARedSignalCrashes()
	{
		var game = Level();
		// Entering the crossing on red, with no AI train, crashes in view 1, records condition 2
		// and reaches LevelFailed by 2.4 seconds.
		var said = game.Do("enter SignalTrigger1", "enter SignalSet/SignalCrossingLevelfail", "wait 1");
		Assert.NotNull(Game.Obj("Explosion(Clone)"));
		Assert.Contains("[sound] trainCrash01", said);
		Assert.Equal(1, CamFollow.camview);
		game.Do("wait 1.4");
		Assert.Equal("LevelFailed", Engine.SceneName);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelFailCondition"));
	}

	[Theory]
	[InlineData("touch Ground", 2, "LevelFailed")]
	[InlineData("exit Dashboard", 4, "Level1")]
	public void GroundFailsAtOnceAndLeavingTheDashboardOnlyRecords(string contact, int condition, string scene)
	{
		var game = Level();
		// Ground contact switches scene at once with condition 2. Leaving Dashboard only records
		// condition 4 and stays in Level1.
		game.Do(contact, "wait 0.1");
		Assert.Equal(scene, Engine.SceneName);
		Assert.Equal(condition, PlayerPrefs.GetInt("LevelFailCondition"));
	}

	[Fact]
	public void CameraZoneLetsTheButtonSwitchViews()
	{
		var game = Level();
		Assert.False(Game.Shown("CamBtn"));
		// CamBtn is hidden until the zone. Inside it, the button shows at half alpha, view 2 is
		// chosen and the camera settles within 0.5 of (12, 3, 0).
		game.Do("enter CameraChangeEnter", "wait 2");
		Assert.Equal(0.5f, Game.Tex("CamBtn").color.a);
		Assert.Equal(2, CamFollow.camview);
		Assert.Equal(new Vector3(12, 3, 0), At("Main Camera"), new VectorNear(0.5f));
		game.Do("click CamBtn");
		Assert.Equal(1, CamFollow.camview);
		game.Do("click CamBtn");
		Assert.Equal(2, CamFollow.camview);
		// After CameraChangeExit the button is transparent again, and a click leaves view 1.
		game.Do("enter CameraChangeExit", "click CamBtn");
		Assert.Equal(0f, Game.Tex("CamBtn").color.a);
		Assert.Equal(1, CamFollow.camview);
	}

	[Theory]
	[InlineData(1, 0, 4, -10)]
	[InlineData(5, 25, 8, 0)]
	[InlineData(6, 0, 30, -5)]
	[InlineData(7, 40, 30, -40)]
	public void CameraFollowsTheTrainFromEachView(int view, float x, float y, float z)
	{
		var game = Level();
		CamFollow.camview = view;
		// The train is placed at (30, 0, 100) and the camera must reach train plus the view's
		// offset. Example: view 7 expects (70, 30, 60) within 0.2.
		Game.Obj("Train (1)").transform.position = new Vector3(30, 0, 100);
		game.Do("wait 3");
		Assert.Equal(new Vector3(30 + x, y, 100 + z), At("Main Camera"), new VectorNear(0.2f));
	}

	[Fact]
	public void OrbitCameraTurnsAroundTheTrainWhenDragged()
	{
		var game = Level();
		var cam = Game.Obj("Main Camera (2)").transform;
		var before = cam.rotation;
		game.Do("drag InGameHud 0.9 0.9");
		Assert.NotEqual(before, cam.rotation);
		// The drag must turn the orbit camera and keep it 10 units from the train, to two decimal
		// places.
		Assert.Equal(10f, Vector3.Distance(cam.position, At("Train (1)")), 2);
	}

	[Fact]
	public void FlyCamFliesTheRouteAndLoops()
	{
		var game = new Game("Level1");
		// Point1 ends the route again, so reaching it a second time proves the path loops. Points
		// must be reached in this order within 10 units.
		var points = new[] { "Point1", "Point2", "Point3", "WaypointCam", "Point1" };
		int next = 0;
		// The route has up to 1200 steps of 0.1 seconds, which is 120 simulated seconds.
		for (int i = 0; i < 1200 && next < points.Length; i++) {
			game.Do("wait 0.1");
			if (Vector3.Distance(At("FlyCam"), At(points[next])) < 10) next++;
		}
		Assert.Equal(points.Length, next);
	}

	[Fact]
	public void WaterScrollsAndBoostSignBlinks()
	{
		var game = Level();
		var water = Game.Obj("Water").GetComponent<Renderer>().material;
		var boost = Game.Obj("BoostSign").GetComponent<Renderer>().material;
		float offset = water.mainTextureOffset.y;
		// BoostSign alpha is sampled 15 times, 0.05 seconds apart, over 0.75 seconds. It must dip
		// below 0.5 and rise above 0.9 in that span.
		var alphas = Enumerable.Range(0, 15).Select(i => { game.Do("wait 0.05"); return boost.color.a; }).ToList();
		Assert.NotEqual(offset, water.mainTextureOffset.y);
		Assert.True(alphas.Min() < 0.5f);
		Assert.True(alphas.Max() > 0.9f);
	}

	/// <summary>
	/// Each constant holds pipe-separated hints; the shown failtext must equal one of them.
	/// </summary>
	const string WrongHints = "Focus hard to reach your correct destination!|Oops! You're at wrong station.|Choose the correct way to reach your accurate destination!";
	const string CrashHints = "15 passengers injured, Drive safe!|18 passengers injured, Drive Carefully!|Sloppy driving may cause human life & money. Drive safe!";
	const string TimeHints = "You ran out of time, Reach within time!|Rise up and reach your destination before time-up!|Accelerate and reach faster to avoid charges.";

	[Fact]
	public void CrashFailPageRetriesTheSameLevel()
	{
		// Condition 2 opens the crash page. Level 3 is set so that retry, through the Loading
		// scene, must come back to Level3.
		var game = new Game("LevelFailed", "LevelFailCondition", "2");
		LevelSelection1.level = 3;
		game.Do("wait 1");
		Assert.Equal("CRASH", Game.Text("failtextmain"));
		Assert.Contains(Game.Text("failtext"), CrashHints.Split('|'));
		var said = game.Do("click retry", "wait 0.2");
		Assert.Contains("[scene] Loading", said);
		Assert.Equal("Level3", Engine.SceneName);
	}

	[Theory]
	[InlineData(1, "WRONG STATION", WrongHints)]
	[InlineData(3, "TIME-UP", TimeHints)]
	[InlineData(4, "Level Fail", "Keep an eye on train speed,Maintain Minimun XP")]
	public void FailPageTellsEachCause(int condition, string title, string hints)
	{
		var game = new Game("LevelFailed", "LevelFailCondition", condition.ToString());
		game.Do("wait 0.1");
		Assert.Equal(title, Game.Text("failtextmain"));
		Assert.Contains(Game.Text("failtext"), hints.Split('|'));
	}

	[Theory]
	[InlineData("click home", "Menu")]
	[InlineData("click moregames", "LevelFailed")]
	[InlineData("key Escape", "TrainSelection")]
	public void FailPageButtonsLeadOn(string command, string scene)
	{
		var game = new Game("LevelFailed", "LevelFailCondition", "3");
		var said = game.Do("wait 1", command, "wait 1");
		Assert.Equal(scene, Engine.SceneName);
		// Only moregames must log a url line; the other two must not.
		Assert.Equal(command == "click moregames", said.Contains("[url] market://search?q=pub:Sample Studio"));
	}

	/// <summary>
	/// Treats two vectors as equal when they lie closer than the given distance.
	/// </summary>
	class VectorNear : System.Collections.Generic.IEqualityComparer<Vector3>
	{
		readonly float within;
		public VectorNear(float within) { this.within = within; }
		public bool Equals(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < within; }
		/// <summary>
		/// The constant hash puts every vector in one bucket, so only Equals decides equality.
		/// </summary>
		public int GetHashCode(Vector3 v) { return 0; }
	}
}
