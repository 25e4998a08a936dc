// The host's level scene, the same for Level1..Level21: the briefing, the HUD, the player's train, the
// intro rig, cameras, scenery, and one of each trigger the scripts react to, named and tagged as they
// expect. GUITextures that the scripts size have their origin at the given corner.
using System.Linq;
using StandIn;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A GUITexture that a script sizes: x, y is its lower-left corner; the size is the script's.</summary>
	static GUITexture Hud(string name, Transform parent, float x, float y, float z = 1)
	{
		var t = Tex(name, parent, x, y, 88, 88, z);
		// Tex centres the inset, here at -44, -44; restarting it at 0, 0 puts the transform's
		// point at the lower-left corner, so the texture covers 88 pixels right and up from x, y
		// until a script resizes it.
		t.pixelInset = new Rect(0, 0, 88, 88);
		return t;
	}

	/// <summary>
	/// A trigger volume named and tagged for the scripts' lookups; with no parent it lands at the
	/// scene root, at the origin, since Obj is called here with no position.
	/// </summary>
	static GameObject Zone(string name, string tag = "Untagged", Transform parent = null)
	{
		var go = Obj(name, parent);
		go.tag = tag;
		go.AddComponent<BoxCollider>().isTrigger = true;
		return go;
	}

	/// <summary>
	/// A track piece whose MeshCollider starts enabled only when on is true; nothing else is added
	/// to it.
	/// </summary>
	static GameObject Track(string name, bool on)
	{
		var go = Obj(name);
		go.AddComponent<MeshCollider>().enabled = on;
		return go;
	}

	static MakeTrackTrue Switch(string name, string tag)
	{
		// Each switch owns two track objects named after it, for example LeftSwitchOldTrack with
		// its collider on and LeftSwitchNewTrack with it off, so the three switches add six track
		// objects.
		var s = Zone(name, tag).AddComponent<MakeTrackTrue>();
		s.OldTrackLeft = Track(name + "OldTrack", true);
		s.NewTrackLeft = Track(name + "NewTrack", false);
		return s;
	}

	/// <summary>
	/// Builds one level; n is read only to give Level1 its orbit camera, so every other object is
	/// the same in all 21 levels.
	/// </summary>
	static void Level(int n)
	{
		var cam = Camera();
		// Named by Player.Train, the mover that Player's enter, stay, exit and touch commands use
		// when none is given.
		var train = Obj(Player.Train);
		train.AddComponent<BoxCollider>();

		// ---- briefing and HUD ----
		var hud = Obj("HUD");
		var briefing = Obj("Briefing");
		var o = briefing.AddComponent<ObjectiveScript>();
		var b = briefing.transform;
		o.ThisGameObj = briefing;
		o.OtherObj = hud;
		// The last argument is the transform's z, which orders GUITextures when drawn: the black
		// backdrop at 10 lies under the objective panel at 11 and the continue button at 12.
		o.BlackBg = Hud("BlackBg", b, 0, 0, 10);
		o.ObjBg = Hud("ObjBg", b, 0.2f, 0.13f, 11);
		o.ContinueBtn = Hud("ContinueBtn", b, 0.41f, 0.08f, 12);
		o.Dest = Label("Dest", b, 0, 0);
		o.TimeText = Label("TimeText", b, 0, 0);
		// Stations starts as 2, the same count as CheckTrigger.TotalNoOfStops and the two stations
		// built at the end.
		o.Stations = Label("Stations", b, 0, 0, "2");
		o.XpReq = Label("XpReq", b, 0, 0);
		o.Levelno = Label("Levelno", b, 0.5f, 0.8f);
		o.Objective = Label("Objective", b, 0.4f, 0.5f);
		o.Objective1 = Label("Objective1", b, 0.4f, 0.45f);

		var h = hud.transform;
		var g = Script<GameManagerScript>(Obj("GameManager", h));
		g.myGUIStyle = new GUIStyle();
		// InGameHud is built with Tex, so it stays centred at 0.5, 0.9 as a 1280 by 160 strip, at
		// z 0 behind the buttons.
		g.InGameHud = Tex("InGameHud", h, 0.5f, 0.9f, 1280, 160, 0);
		g.PauseBtn = Hud("PauseBtn", h, 0.02f, 0.88f);
		g.LightsBtn = Hud("LightsBtn", h, 0.02f, 0.76f);
		g.HornBtn = Hud("HornBtn", h, 0.02f, 0.64f);
		g.BellBtn = Hud("BellBtn", h, 0.02f, 0.52f);
		g.CamBtn = Hud("CamBtn", h, 0.1f, 0.88f, 22);
		g.StopBtn = Hud("StopBtn", h, 0.45f, 0.02f, 32);
		g.SpeedLimitHud = Hud("SpeedLimitHud", h, 0.29f, 0.85f, 29);
		g.SpeedLimit = Label("SpeedLimit", h, 0.35f, 0.9f);
		g.CurrentSpeed = Label("CurrentSpeed", h, 0.5f, 0.9f);
		g.CurrentXp = Label("CurrentXp", h, 0.65f, 0.9f);
		g.TimeLimit = Label("TimeLimit", h, 0.8f, 0.9f);
		g.OverSpeedTex = Hud("OverSpeedTex", h, 0.4f, 0.6f);
		g.AlphaImg = Hud("AlphaImg", h, 0, 0, 26);
		// AlphaImg and Temp are created with their textures disabled, so Show does not list them
		// at the start.
		g.AlphaImg.enabled = false;
		g.Temp = Hud("Temp", h, 0, 0);
		g.Temp.enabled = false;
		// Each name must equal a public field of GameManagerScript, because GetField matches the
		// exact, case-sensitive name; the panel object gets Panel appended, so SpeedPopup becomes
		// SpeedPopupPanel. All ten start disabled at z 30.
		foreach (string popup in new[] { "SliderPopUp", "CameraPopup", "FrontAndBackPopup", "SpeedPopup", "TimePopUp", "StopPopUp", "HornPopUp", "SignalPopUp", "RightTurn", "LeftTurn" }) {
			var t = Hud(popup + "Panel", h, 0.3f, 0.3f, 30);
			t.enabled = false;
			typeof(GameManagerScript).GetField(popup).SetValue(g, t);
		}
		var page = Obj("Pausepage", h);
		var p = page.AddComponent<Pausepage>();
		p.ScreenWidth = 1280;
		p.ScreenHeight = 800;
		g.PausePage = page;
		g.PauseBlack = Hud("PauseBlack", page.transform, 0, 0, 40);
		g.PauseBg = Hud("PauseBg", page.transform, 0.22f, 0.6f, 41);
		// The chained assignment gives Pausepage and GameManagerScript the same three GUITextures,
		// so either script sees a change the other makes to them.
		p.resume = g.Resume = Hud("Resume", page.transform, 0.2f, 0.4f, 42);
		p.home = g.Home = Hud("Home", page.transform, 0.4f, 0.4f, 42);
		p.retry = g.Retry = Hud("Retry", page.transform, 0.6f, 0.4f, 42);

		var slider = Obj("Slider", h).AddComponent<vSliderRam>();
		slider.SliderBG = Hud("SliderBG", h, 0.88f, 0.15f, 24);
		slider.ZoomSliderTempBg = Hud("ZoomSliderTempBg", h, 0.88f, 0.15f, 23);
		slider.SliderThumb = Hud("SliderThumb", h, 0.87f, 0.15f, 25);
		slider.BrakeBtn = Hud("BrakeBtn", h, 0.75f, 0.1f, 24);
		slider.FrontAndBack = Hud("DirectionBtn", h, 0.75f, 0.3f, 24);
		slider.OutPutValueText = Label("SliderValueText", h, 0.93f, 0.2f);
		slider.min = Label("SliderMin", h, 0.93f, 0.15f);
		slider.max = Label("SliderMax", h, 0.93f, 0.5f);
		slider.output = slider.OutPutValueText;
		slider.maxLimit = 50;

		var turns = Obj("LeftRightControl", h).AddComponent<TrainLeftRightCntrl>();
		g.LeftRightBg = Hud("Controller1", h, 0.02f, 0.08f, 20);
		// Controller2 goes to no field; it shares Controller1's position and z.
		Hud("Controller2", h, 0.02f, 0.08f, 20);
		g.LeftRightController = Hud("Controller", h, 0.13f, 0.1f, 21);
		turns.LeftBtn = Hud("LeftBtn", h, 0.02f, 0.25f, 20);
		turns.RightBtn = Hud("RightBtn", h, 0.12f, 0.25f, 20);

		var handle = Hud("Accel", h, 0.3f, 0.06f, 2);
		var accel = handle.gameObject.AddComponent<TrainMoveController>();
		accel.Accel = handle;
		accel.AccelBg = Hud("AccelBg", h, 0.3f, 0.04f, 1);

		// ---- HUD parts that scripts find by name from the first frame ----
		Hud("RedSignal", null, 0.9f, 0.75f, 20).enabled = false;
		// These stay active with only the texture disabled, so GameObject.Find still reaches them
		// by name; placed at the root, their names need no path.
		Hud("GreenSignal", null, 0.9f, 0.75f, 20).enabled = false;
		Hud("RedSignal1", null, 0.84f, 0.75f, 20).enabled = false;
		Hud("GreenSignal1", null, 0.84f, 0.75f, 20).enabled = false;
		var black = Hud("BlackImage", null, 0, 0, -1);
		// Fully transparent black at z -1, below the HUD; the intro rig gets it as BlackImage, and
		// Show skips it while alpha is 0.01 or less.
		black.color = new Color(0, 0, 0, 0);
		var morePassengers = Hud("MorePassengers", null, 0.3f, 0.5f, 30);

		// ---- the player's train ----
		var check = train.AddComponent<CheckTrigger>();
		check.TotalNoOfStops = 2;
		check.HornTex = g.HornBtn;
		check.LightTex = g.LightsBtn;
		check.MorePassengersTex = morePassengers;
		check.LightObj = Obj("Headlights", train.transform);
		check.LightObj.AddComponent<Light>();
		var sound = Script<TrainSound>(train);
		sound.Slow = Clip("engine slow");
		sound.Medium = Clip("engine medium");
		sound.Fast = Clip("engine fast");
		train.AddComponent<GroundLevelFail>();
		var body = Obj("Body_Main01", Obj("Trainnew", train.transform).transform);
		body.AddComponent<BoxCollider>();
		var engines = Obj("Trainengines", body.transform);
		var models = engines.AddComponent<ChangeTheTrain>();
		models.enabled = false;
		var m = Enumerable.Range(1, 8).Select(i => Obj("Train" + i, engines.transform)).ToArray();
		models.Train1 = m[0]; models.Train2 = m[1]; models.Train3 = m[2]; models.Train4 = m[3];
		models.Train5 = m[4]; models.Train6 = m[5]; models.Train7 = m[6]; models.Train8 = m[7];
		Rigidbody driven = null;
		for (int i = 1; i <= 2; i++) {
			var wheel = Obj("Wheel" + i, train.transform, 0, 0.5f, i * 4 - 6);
			wheel.layer = 8;
			var rb = wheel.AddComponent<Rigidbody>();
			// With the slider's torque on a 0.5 mass, this drag settles the spin at torque / 2.5 rad/s.
			rb.angularDrag = 5;
			wheel.AddComponent<MoveTrain>();
			wheel.AddComponent<Tyrecheck>();
			Obj("Wheel", wheel.transform).AddComponent<MeshRenderer>().enabled = false;
			// Only the first wheel is kept, so Checking reads Wheel1's spin; at SpeedFactor 2.5, a
			// spin of 16 rad/s reads as 40 km/h, the limit given to the BrakeScript below.
			if (driven == null) driven = rb;
		}
		train.AddComponent<Checking>().Wheel = driven;

		// ---- cameras and intro ----
		var follow = cam.AddComponent<CamFollow>();
		follow.Target = train.transform;
		// The same CamBtn goes to GameManagerScript, CamFollow and the intro rig; CamFollow
		// rewrites its alpha each frame from the CanChangeCam pref, 0.5 or 0.
		follow.CamBtn = g.CamBtn;
		GameObject cam2 = null;
		// Only Level1 gets the orbiting second camera; in the other levels the intro rig's Camera2
		// is null.
		if (n == 1) {
			cam2 = Obj("Main Camera (2)", null, 0, 5, -15);
			cam2.AddComponent<Camera>();
			cam2.AddComponent<MouseorbitImproved>().target = train.transform;
		}
		var intro = Obj("Intro", null, 0, 3, -30);
		intro.AddComponent<BoxCollider>();
		var introCam = Obj("IntroCamera", intro.transform);
		introCam.tag = "MainCamera";
		introCam.AddComponent<Camera>();
		var rig = intro.AddComponent<IntroScript>();
		rig.MovingZPlus = true;
		rig.BlackImage = black;
		rig.CamBtn = g.CamBtn;
		rig.Camera1 = cam;
		rig.Camera2 = cam2;
		rig.Buttons = Obj("IntroButtons", intro.transform);
		var fly = Obj("FlyCam", null, 0, 5, -20).AddComponent<FlyCam>();
		fly.rotateSpeed = 3;
		var route = Obj("WaypointCam");
		route.AddComponent<WaypointCam>();
		Obj("Point1", route.transform, 0, 0, 60);
		Obj("Point2", route.transform, 60, 0, 60);
		Obj("Point3", route.transform, 60, 0, 0);

		// ---- lights and scenery ----
		Obj("Directional Light").AddComponent<Light>();
		Obj("Directional light1").AddComponent<Light>();
		Obj("Sky").AddComponent<Skyboxchange>();
		var water = Obj("Water");
		water.AddComponent<MeshRenderer>();
		water.AddComponent<WaterMove>();
		var boost = Obj("BoostSign");
		boost.AddComponent<MeshRenderer>();
		boost.AddComponent<_boost>().Timerepeat = 2.45f;
		var town = Obj("Buildings");
		town.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material { name = "Walls" }, new Material { name = "Roofs" } };
		town.AddComponent<ModeChange>();
		Obj("Terrain").AddComponent<T4MPartSC>();
		Obj("Tree").AddComponent<T4MPlantObjSC>();
		Obj("Billboard").AddComponent<T4MBillBObjSC>();

		// ---- the track: switches, limits, zones ----
		Switch("LeftSwitch", "Lefttrigger");
		Switch("RightSwitch", "Righttrigger");
		Switch("DuelSwitch", "DuelTrigger");
		Zone("SpeedLimitSign", "BrakeTrigger").AddComponent<BrakeScript>().BrakeLimitValue = 40;
		Zone("SpeedZone", "SpeedMaintainObj");
		Zone("HornTrigger", "HornTrigger");
		Zone("CameraChangeEnter");
		Zone("CameraChangeExit");
		// These zones are untagged and found only by name; the names differ from the HUD panels',
		// for example CameraPopUp here against the CameraPopup panel field above.
		foreach (string popup in new[] { "CameraPopUp", "BrakePopUp", "FrontAndBack", "TimePopUp", "StopPopUp", "RightTurnTrigger", "LeftTurnTrigger", "HornPopUp", "SignalPopUp" })
			Zone(popup);
		Zone("Obstacle", "LevelFail");
		Zone("Ground", "Ground");
		Zone("Dashboard").layer = LayerMask.NameToLayer("Dashboard");

		// ---- signals: the train's trigger sets red, the AI train at the crossing sets green ----
		Zone("SignalTrigger1", "SignalTrigger");
		Zone("SignalTrigger2", "SignalTrigger");
		var set = Obj("SignalSet").AddComponent<SignalScript>();
		set.RedSignalObj = Obj("RedLamp", set.transform);
		set.GreenSignalObj = Obj("GreenLamp", set.transform);
		set.AiTrack = Track("AiTrack", true);
		set.OURTrack = Track("OurTrack", true);
		// Both signal sets hold a child named SignalCrossingLevelfail; a path such as
		// SignalSet/SignalCrossingLevelfail tells them apart in Player.Find.
		set.LevelFailSignal = Zone("SignalCrossingLevelfail", "Untagged", set.transform);
		var setNew = Obj("SignalSetNew").AddComponent<SignalScript1>();
		setNew.RedSignalObj = Obj("RedLamp1", setNew.transform);
		setNew.GreenSignalObj = Obj("GreenLamp1", setNew.transform);
		setNew.AiTrack = Track("AiTrack1", true);
		setNew.OURTrack = Track("OurTrack1", true);
		setNew.LevelFailSignal = Zone("SignalCrossingLevelfail", "Untagged", setNew.transform);

		// ---- AI trains ----
		var ai = Obj("AITrain", null, 20, 0, 0);
		ai.AddComponent<AiTrainSignalCheck>();
		ai.AddComponent<AiTriggerCheck>().AiTrain = ai;
		var tyres = Enumerable.Range(1, 8).Select(i => {
			// Tyre i sits at local z i, so the eight tyres run from 1 to 8 along the AI train,
			// each with a disabled AiTrainMove at speed 20 and angular drag 5.
			var tyre = Obj("Tyre" + i, ai.transform, 0, 0.5f, i);
			tyre.AddComponent<Rigidbody>().angularDrag = 5;
			var move = tyre.AddComponent<AiTrainMove>();
			move.SpeedOfTrain = 20;
			move.enabled = false;
			return tyre;
		}).ToArray();
		var activate = Zone("MoveAITrain").AddComponent<ActivateAiTrain>();
		activate.Tyre1 = tyres[0]; activate.Tyre2 = tyres[1]; activate.Tyre3 = tyres[2]; activate.Tyre4 = tyres[3];
		activate.Tyre5 = tyres[4]; activate.Tyre6 = tyres[5]; activate.Tyre7 = tyres[6]; activate.Tyre8 = tyres[7];
		activate.Train = ai;
		var ai2 = Obj("AITrain2", null, -20, 0, 0);
		ai2.AddComponent<AiTrainSignalCheck1>();
		ai2.AddComponent<AiTriggerCheck>().AiTrain = ai2;
		// AITrain2 starts inactive, so GameObject.Find cannot reach it; MoAiTrain2 on the
		// MoveAITrain1 zone holds it directly.
		ai2.SetActive(false);
		Zone("MoveAITrain1").AddComponent<MoAiTrain2>().ThisTrainObj = ai2;
		Zone("DestroyThis");
		for (int i = 1; i <= 2; i++) {
			// Dummy trains stand at x 40 and 80; the first faces +z and the second is turned 180
			// degrees to face -z, matching its ZPlus or ZMinus activation zone.
			var dummy = Obj("DummyTrain" + i, null, 40 * i, 0, 0);
			dummy.transform.rotation = Quaternion.Euler(0, i == 1 ? 0 : 180, 0);
			dummy.AddComponent<MoveAiTrain>().enabled = false;
			Zone(i == 1 ? "MoveDummyAiTrainZPlus" : "MoveDummyAiTrainZMinus").AddComponent<ActivateDummyAi>().ThisTrain = dummy;
		}

		// ---- the level's two stops ----
		for (int i = 1; i <= 2; i++) {
			// Stations stand at z 200 and 400. Each holds children named LevelComplete and
			// LevelFail, the same in both, so a path such as Station2/LevelComplete picks one.
			var station = Obj("Station" + i, null, 0, 0, 200 * i);
			station.AddComponent<MeshRenderer>();
			Zone("LevelComplete", "LevelComplete", station.transform).AddComponent<Status>();
			Zone("LevelFail", "LevelFail", station.transform);
			Obj("baricade", station.transform);
			// The DropChars objects stand at the root, 5 units to the side of their station at the
			// same z, not under it.
			Obj("DropChars" + i, null, 5, 0, 200 * i).AddComponent<DropChars>();
		}
	}
}
