// The host's scenes (engine scenes are not written): for each scene name that the scripts load, the
// objects those scripts look up, with the values a scene would hold and blank placeholder art.
// Screen layout is the 1280x800 design size; buttons are laid out so a click reaches one alone.
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Maps each scene name the scripts load to a builder; LevelComplete builds only a camera, and
	/// Level1 to Level21 all call Level with their number.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["Menu"] = Menu;
		Engine.Scenes["TrainSelection"] = TrainSelectionScene;
		Engine.Scenes["LevelSelection"] = LevelSelection;
		Engine.Scenes["Loading"] = Loading;
		Engine.Scenes["Store"] = Store;
		Engine.Scenes["LevelFailed"] = LevelFailedScene;
		Engine.Scenes["LevelComplete"] = () => Camera();
		for (int i = 1; i <= 21; i++) {
			// A copy per pass: the for variable i is one variable for the whole loop, so lambdas
			// capturing it would all see 22 once the loop ends.
			int n = i;
			Engine.Scenes["Level" + n] = () => Level(n);
		}
	}

	// ---- building blocks ----

	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		// Passing false keeps the child's local values, and the next line sets the local position,
		// so x, y, z are always relative to the parent.
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A GUITexture at viewport x, y (its centre; scripts that size it move the origin to its corner), w x h pixels.</summary>
	static GUITexture Tex(string name, Transform parent, float x, float y, float w, float h, float z = 1)
	{
		var t = Obj(name, parent, x, y, z).AddComponent<GUITexture>();
		// A zero x and y scale leaves the size to pixelInset alone; with 260 by 120 the inset is
		// Rect(-130, -60, 260, 120), centred on the position.
		t.transform.localScale = new Vector3(0, 0, 1);
		// Each texture is an empty Texture2D named like its object, which is why Show prints a
		// bracketed texture name only when the two differ.
		t.texture = Art(name);
		t.pixelInset = new Rect(-w / 2, -h / 2, w, h);
		return t;
	}

	static GUIText Label(string name, Transform parent, float x, float y, string text = "")
	{
		// Labels sit at z 5 and start empty unless text is given.
		var t = Obj(name, parent, x, y, 5).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	static Texture Art(string name) { return new Texture2D { name = name }; }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static GameObject Camera()
	{
		var cam = Obj("Main Camera", null, 0, 1, -10);
		// Tagged MainCamera so Camera.main returns it, at 0, 1, -10.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}

	static T Script<T>(GameObject go) where T : MonoBehaviour, new()
	{
		// The AudioSource is added before T, so it is already on the object when T is added.
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	// ---- Menu ----

	static void Menu()
	{
		Camera();
		var root = Obj("Menu");
		var m = Script<Newmenu>(root);
		var r = root.transform;
		m.buttonsound = Clip("button");
		m.ScreenWidth = 1280;
		m.ScreenHeight = 800;
		m.bg = Tex("bg", r, 0.5f, 0.5f, 1280, 800, 0);
		m.Title = Tex("Title", r, 0.5f, 0.68f, 600, 140, 2);
		m.dummy = Tex("dummy", r, 0.5f, 0.5f, 1280, 800, 10);
		// dummy is an opaque black full-screen texture at z 10, above every other menu texture,
		// which sit at z 0 to 7.
		m.dummy.color = new Color(0, 0, 0, 1);
		m.topbar = Tex("topbar", r, 0.5f, 0.94f, 1280, 90).gameObject;
		m.skilltext = Label("skilltext", r, 0.25f, 0.93f);
		m.totalcoins = Label("totalcoins", r, 0.75f, 0.93f);
		m.settingsbutton = Tex("settingsbutton", r, 0.3f, 0.8f, 90, 90, 3);
		m.fb = Tex("fb", r, 0.185f, 0.8f, 90, 90, 3);
		m.gplus = Obj("gplus", r);
		// signin and signout share one spot under gplus.
		m.signin = Tex("signin", m.gplus.transform, 0.07f, 0.8f, 90, 90, 3);
		m.signout = Tex("signout", m.gplus.transform, 0.07f, 0.8f, 90, 90, 3);
		m.noads = Tex("noads", r, 0.86f, 0.8f, 120, 90, 3);
		m.leaderboard = Tex("leaderboard", r, 0.1f, 0.13f, 100, 100, 3);
		m.achievements = Tex("achievements", r, 0.9f, 0.13f, 100, 100, 3);
		m.store = Tex("store", r, 0.3f, 0.11f, 180, 90, 3);
		m.moregames = Tex("moregames", r, 0.7f, 0.27f, 180, 90, 3);
		m.play = Tex("play", r, 0.5f, 0.42f, 260, 120, 3);
		// sbg sits one viewport height up, so its children start above the screen: soundbutton at
		// local y 0.4 lands at y 1.4.
		m.sbg = Obj("sbg", r, 0, 1);
		Tex("SettingsBg", m.sbg.transform, 0.5f, 0.5f, 900, 600, 3);
		m.soundbutton = Tex("soundbutton", m.sbg.transform, 0.5f, 0.4f, 220, 90, 4);
		m.sounddummy = Tex("sounddummy", m.sbg.transform, 0.5f, 0.27f, 40, 40, 5);
		m.settings_home = Tex("settings_home", r, 0.4f, 0.06f, 120, 80, 4);
		m.settings_moregames = Tex("settings_moregames", r, 0.6f, 0.045f, 120, 80, 4);
		m.Quitpopup = Obj("Quitpopup", r);
		Tex("QuitBg", m.Quitpopup.transform, 0.5f, 0.5f, 600, 400, 6);
		m.yes = Tex("yes", m.Quitpopup.transform, 0.4f, 0.4f, 140, 80, 7);
		m.no = Tex("no", m.Quitpopup.transform, 0.6f, 0.4f, 140, 80, 7);
		Obj("InAppPurchaseManager").AddComponent<InAppPurchaseManager>();
		Obj("GSConfig").AddComponent<GSConfig>();
	}

	// ---- Train selection ----

	static readonly int[] TrainPrices = { 0, 5000, 10000, 15000, 20000, 30000, 40000, 50000 };

	static void TrainSelectionScene()
	{
		var cam = Camera();
		cam.AddComponent<Animator>();
		var rotator = Obj("Rotator");
		rotator.AddComponent<Animator>();
		var follow = cam.AddComponent<SmoothFollow>();
		follow.target = rotator.transform;
		// SmoothFollow is added disabled, aimed at the Rotator.
		follow.enabled = false;
		var root = Obj("TrainSelection");
		var s = Script<TrainSelection>(root);
		var r = root.transform;
		s.buttonsound = Clip("button");
		s.ScreenWidth = 1280;
		s.ScreenHeight = 800;
		s.cam = cam;
		s.Rotator = rotator;
		// Eight trains under the Rotator at z 20, 40, up to 160, each with its own Animator.
		s.Trains = Enumerable.Range(1, 8).Select(i => { var t = Obj("Train" + i, rotator.transform, 0, 0, i * 20); t.AddComponent<Animator>(); return t; }).ToArray();
		s.points = new GameObject[0];
		// Cloned so the script's buyprices can change without altering TrainPrices for later loads
		// of this scene.
		s.buyprices = (int[])TrainPrices.Clone();
		// One cost image per train: index 0 is owned, the rest are named from their price, such as
		// price 5000.
		s.traincosts = TrainPrices.Select((p, i) => Art(i == 0 ? "owned" : "price " + p)).ToArray();
		s.trainimg = Enumerable.Range(1, 8).Select(i => Art("train " + i)).ToArray();
		s.Trainimage = Tex("Trainimage", r, 0.5f, 0.6f, 400, 200);
		s.avail = Tex("avail", r, 0.5f, 0.78f, 200, 50);
		s.cost = Tex("cost", r, 0.5f, 0.35f, 200, 60);
		s.buy = Tex("buy", r, 0.5f, 0.22f, 160, 80, 2);
		s.play = Tex("play", r, 0.85f, 0.1f, 220, 90, 2);
		s.unlockalltrains = Tex("unlockalltrains", r, 0.15f, 0.1f, 220, 90, 2);
		s.Skip = Tex("Skip", r, 0.92f, 0.92f, 100, 60, 2);
		s.left = Tex("left", r, 0.08f, 0.5f, 100, 100, 2);
		s.right = Tex("right", r, 0.92f, 0.5f, 100, 100, 2);
		s.skilltext = Label("skilltext", r, 0.25f, 0.93f);
		s.totalcoins = Label("totalcoins", r, 0.75f, 0.93f);
	}

	// ---- Level selection and loading ----

	static void LevelSelection()
	{
		var cam = Camera();
		var root = Obj("LevelSelection");
		Tex("Map", root.transform, 0.5f, 0.5f, 1280, 800, 0);
		var set = root.AddComponent<screenset>();
		set.train = Obj("MapTrain");
		set.train.AddComponent<Animator>();
		set.Earth = Obj("Globe");
		root.AddComponent<leveltest>().cam = cam;
		var green = new Sprite { name = "green" };
		for (int i = 1; i <= 21; i++) {
			// Seven per row: x = (i - 1) % 7 / 7 + 0.07 and y drops 0.25 per row by integer
			// division; Level9 lands at about 0.213, 0.5 and Level21 at about 0.927, 0.25.
			var button = Obj("Level" + i, root.transform, (i - 1) % 7 / 7f + 0.07f, 0.75f - (i - 1) / 7 * 0.25f);
			button.AddComponent<Animator>();
			// Each button gets its own grey sprite while all share the one green sprite.
			button.AddComponent<Image>().sprite = new Sprite { name = "grey" };
			Obj("Number", button.transform).AddComponent<Text>();
			var level = button.AddComponent<levelselectionvijay>();
			level.selectinglevel = i;
			level.Green = green;
		}
	}

	static void Loading()
	{
		Camera();
		// Loading is a camera and one object with LevelSelection1.
		Obj("Loading").AddComponent<LevelSelection1>();
	}

	// ---- Store ----

	static void Store()
	{
		Camera();
		var root = Obj("Store");
		var s = Script<JStore>(root);
		var r = root.transform;
		s.buttonsound = Clip("button");
		s.ScreenWidth = 1280;
		s.ScreenHeight = 800;
		Tex("StoreBg", r, 0.5f, 0.5f, 1280, 800, 0);
		s.home = Tex("home", r, 0.08f, 0.9f, 100, 80, 2);
		s.moregames = Tex("moregames", r, 0.92f, 0.9f, 100, 80, 2);
		var buttons = new GUITexture[5];
		// Buttons run across at x 0.15, 0.325, 0.5, 0.675 and 0.85, 160 pixels square.
		for (int i = 0; i < 5; i++) buttons[i] = Tex("btn" + (i + 1), r, 0.15f + i * 0.175f, 0.5f, 160, 160, 2);
		s.btn1 = buttons[0]; s.btn2 = buttons[1]; s.btn3 = buttons[2]; s.btn4 = buttons[3]; s.btn5 = buttons[4];
		// One label per SKU in order: the no-ads label stands at the top, the coin packs under their buttons.
		s.BuyPrices = new GUIText[6];
		s.BuyPrices[0] = Label("price0", r, 0.5f, 0.8f);
		// Price label i shares button i's x, at y 0.35 under it.
		for (int i = 1; i <= 5; i++) s.BuyPrices[i] = Label("price" + i, r, 0.15f + (i - 1) * 0.175f, 0.35f);
	}

	// ---- Level failed ----

	static void LevelFailedScene()
	{
		Camera();
		var root = Obj("LevelFailed");
		var f = root.AddComponent<LevelFailed>();
		var r = root.transform;
		f.ScreenWidth = 1280;
		f.ScreenHeight = 800;
		// The chained assignment gives all four text arrays the same empty array.
		f.crashtexts = f.timeuptexts = f.wrongtexts = f.maintext = new string[0];
		f.bg = Tex("bg", r, 0, 0, 1280, 800, 0);
		f.failedimages = new[] { Tex("failedimage", r, 0.5f, 0.7f, 500, 150, 1) };
		f.failtextmain = Label("failtextmain", r, 0.5f, 0.53f);
		f.failtext = Label("failtext", r, 0.5f, 0.377f);
		f.retryBtn = Tex("retry", r, 0.5f, 0.2f, 160, 80, 2);
		f.retryBtn.color = new Color(0.5f, 0.5f, 0.5f, 0);
		// home and moregames start at y -0.3, below the screen; homePos and mgPos hold their
		// on-screen spots at y 0.2, level with retry.
		f.homeBtn = Tex("home", r, 0.3f, -0.3f, 160, 80, 2);
		f.mgBtn = Tex("moregames", r, 0.7f, -0.3f, 160, 80, 2);
		f.homePos = new Vector3(0.3f, 0.2f, 2);
		f.mgPos = new Vector3(0.7f, 0.2f, 2);
	}
}
