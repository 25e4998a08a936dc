/*
 * Plays the level scenes through the Game helper's scripted commands ("wait", "click", "drag",
 * "hold", "enter") and checks HUD text, game statics, time scale, listener volume and the logged
 * sound lines. Most tests start from Drive, which loads a level, sets the chosen train and level
 * number, dismisses the briefing and, on Level1, the slider tutorial. The touch tests skip the
 * command player: they queue Touch values into Engine.Touches and step Engine.Frame by hand. Each
 * new Game restores the shared static state, and the assembly turns off parallel test runs.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class DrivingTests
{
	/// <summary>
	/// Prefs are key/value pairs passed on to Game. The statics are set after the Game constructor,
	/// which reassigns static fields from their initial values. The level number is the text after
	/// the five-character prefix: "Level21" gives Substring(5) = "21", so 21. A name without
	/// trailing digits makes int.Parse throw.
	/// </summary>
	static Game Drive(string level = "Level1", int train = 1, params string[] prefs)
	{
		var game = new Game(level, prefs);
		TrainSelection.trainno = train;
		LevelSelection1.level = int.Parse(level.Substring(5));
		// Five seconds lets the briefing appear before Continue is clicked. On Level1 the slider
		// tutorial is then closed after one second, so tests begin with time running.
		game.Do("wait 5", "click ContinueBtn");
		if (level == "Level1") game.Do("wait 1", "click SliderPopUpPanel");
		return game;
	}

	/// <summary>
	/// Counts only whole lines equal to "[sound] " + clip, so a clip whose name merely contains the
	/// text is not counted.
	/// </summary>
	static int Sounds(string clip) { return Engine.Output.Count(l => l == "[sound] " + clip); }

	[Theory]
	[InlineData(1, "Bania Balnca\n(Argentina)", "100", "2:50", "02:50")]
	[InlineData(8, "Managua\n(Nicaragua)", "700", "10:50", "10:50")]
	[InlineData(21, "Beijing \n(China)", "710", "10:50", "10:50")]
	public void BriefingShowsTheLevelThenContinueShowsTheHud(int level, string dest, string xp, string time, string countdown)
	{
		// Built without Drive so the briefing can be read before Continue is pressed.
		var game = new Game("Level" + level);
		LevelSelection1.level = level;
		game.Do("wait 5");
		Assert.Equal(": " + level, Game.Text("Levelno"));
		Assert.Equal(dest, Game.Text("Dest"));
		Assert.Equal(xp, Game.Text("XpReq"));
		// The briefing shows "2:50" for level 1 but the HUD countdown shows "02:50". Ten minutes
		// or more reads the same in both.
		Assert.Equal(time, Game.Text("TimeText"));
		game.Do("click ContinueBtn");
		// Any is used because Obj, through GameObject.Find, cannot see the now inactive briefing.
		Assert.False(Game.Any("Briefing").activeSelf);
		Assert.True(Game.Any("HUD").activeSelf);
		Assert.Equal(countdown, Game.Text("TimeLimit"));
	}

	[Theory]
	[InlineData(1, 50)]
	[InlineData(2, 60)]
	[InlineData(3, 70)]
	[InlineData(4, 80)]
	[InlineData(5, 80)]
	[InlineData(6, 90)]
	[InlineData(7, 100)]
	[InlineData(8, 100)]
	public void SelectedTrainIsShownAndBoundsTheSlider(int train, float top)
	{
		var game = Drive("Level1", train);
		Assert.Equal(train, PlayerPrefs.GetInt("SelectedTrainNumber"));
		// Transform enumerates its children only as a non-generic sequence, hence
		// Cast<Transform>(). Exactly one active child, the chosen "Train" + n, must remain.
		var shown = Game.Any("Trainengines").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name);
		Assert.Equal(new[] { "Train" + train }, shown);
		// Dragging to 0.7 of the screen height overshoots every train's top speed, so the value
		// reads as that train's cap, from 50 for train 1 to 100 for trains 7 and 8.
		game.Do("drag SliderThumb 0.9 0.7");
		Assert.Equal(top, vSliderRam.TrainSpeedValue, 1);
	}

	[Fact]
	public void DrivingSpeedsUpBrakesToAStopAndReverses()
	{
		var game = Drive();
		game.Do("drag SliderThumb 0.9 0.45", "wait 1.5");
		// On train 1, thumb height 0.45 settles at 44 after 1.5 s.
		Assert.Equal("44", Game.Text("CurrentSpeed"));
		game.Do("hold BrakeBtn 3");
		Assert.Equal(0, Checking.MappedSpeed);
		game.Do("click DirectionBtn", "drag SliderThumb 0.9 0.45", "wait 1.5");
		// The same thumb height in reverse settles at -22, half the forward 44.
		Assert.Equal(-22, Checking.MappedSpeed);
		game.Do("hold BrakeBtn 0.5");
		// A short brake leaves the slider still negative, with mapped speed somewhere between -22
		// and 0.
		Assert.True(vSliderRam.TrainSpeedValue < 0);
		Assert.InRange(Checking.MappedSpeed, -22, 0);
		game.Do("hold BrakeBtn 3", "drag SliderThumb 0.9 0.2", "wait 1.5");
		Assert.Equal(-4, Checking.MappedSpeed);
	}

	static Touch At(int finger, TouchPhase phase, float x, float y)
	{
		// Positions are fractions of the screen scaled to pixels, so (0.5, 0.5) is the screen
		// centre on any size.
		return new Touch { fingerId = finger, phase = phase, position = new Vector2(x * Screen.width, y * Screen.height) };
	}

	static void Frame(params Touch[] touches)
	{
		// All touches in one call belong to a single frame of Player.FrameTime.
		Engine.Touches.AddRange(touches);
		Engine.Frame(Player.FrameTime);
	}

	[Fact]
	public void SliderThumbFollowsItsOwnFingerWhileOthersRestOrLift()
	{
		Drive();
		var slider = Game.Obj("Slider").GetComponent<vSliderRam>();
		var thumb = Game.Tex("SliderThumb").GetScreenRect().center;
		// The thumb centre is turned back into fractions so that At can scale it again.
		float x = thumb.x / Screen.width, y = thumb.y / Screen.height;
		// A second finger rests on the bar while the first drags the thumb.
		Frame(At(0, TouchPhase.Began, x, y), At(1, TouchPhase.Began, x, 0.4f));
		Frame(At(0, TouchPhase.Moved, x, 0.45f), At(1, TouchPhase.Moved, x, 0.4f));
		// Finger 0 drags to 0.45, which gives 44.4. Finger 1 rests at 0.4 and must not pull the
		// value.
		Assert.Equal(44.4f, slider.outputValue, 1);
		Frame(At(0, TouchPhase.Ended, x, 0.45f), At(1, TouchPhase.Ended, x, 0.4f));
		// A finger elsewhere lifts while the dragging finger is past the bar's top.
		Frame(At(2, TouchPhase.Began, 0.5f, 0.5f), At(3, TouchPhase.Began, x, 0.45f));
		Frame(At(2, TouchPhase.Ended, 0.5f, 0.5f), At(3, TouchPhase.Moved, x, 0.9f));
		Frame(At(3, TouchPhase.Moved, x, 0.9f));
		// Finger 3 lifts at 0.3 and sets 22.2. These values fit a slope of 148 per screen height
		// above 0.15: (0.45 - 0.15) * 148 = 44.4.
		Frame(At(3, TouchPhase.Ended, x, 0.3f));
		// Lifting finger 2 while finger 3 is past the top of the bar must log no errors.
		Assert.Empty(Engine.Errors);
		Assert.Equal(22.2f, slider.outputValue, 1);
	}

	[Fact]
	public void TrainsReachTheSameSpeedsAtAHighFrameRate()
	{
		var game = Drive();
		game.Do("enter MoveAITrain", "drag SliderThumb 0.9 0.45");
		// 240 frames of 1/120 s make two seconds at 120 fps. The speeds must match those reached
		// at the normal frame step.
		for (int i = 0; i < 240; i++) Engine.Frame(1f / 120);
		Assert.Equal(44, Checking.MappedSpeed);
		// Rigidbody angular velocity is in radians per second, so the AI train's wheel should spin
		// at about 4.
		Assert.Equal(4f, Game.Obj("AITrain/Tyre1").GetComponent<Rigidbody>().angularVelocity.magnitude, 1);
	}

	[Fact]
	public void BrakeEasesTheSliderDownAndSoundsAtMostOncePerSixSeconds()
	{
		var game = Drive();
		game.Do("drag SliderThumb 0.9 0.45", "wait 1.5", "hold BrakeBtn 0.2");
		// A 0.2 s brake eases the slider down to between 5 and 30 instead of stopping the train.
		Assert.InRange(vSliderRam.TrainSpeedValue, 5f, 30f);
		game.Do("hold BrakeBtn 2", "wait 1", "hold BrakeBtn 1");
		// Brake presses at about 0, 0.2 and 3.2 s fall inside one six-second window, so only one
		// BRAKE sound plays.
		Assert.Equal(1, Sounds("BRAKE"));
		Assert.Equal(0, Checking.MappedSpeed);
		game.Do("wait 4", "hold BrakeBtn 1");
		// This press comes about 8.2 s after the first, so it sounds again.
		Assert.Equal(2, Sounds("BRAKE"));
	}

	[Fact]
	public void DirectionButtonOnlyNearStandstillAndTogglesBack()
	{
		var game = Drive();
		game.Do("drag SliderThumb 0.9 0.45", "wait 1.5");
		// While the train moves at 44 the button is inactive, so Find returns null.
		Assert.Null(Game.Obj("DirectionBtn"));
		game.Do("hold BrakeBtn 3", "click DirectionBtn");
		// After a full stop one click flips the slider to reverse and swaps the button texture. A
		// second click restores forward, and full speed returns to 44.
		Assert.False(Game.Obj("Slider").GetComponent<vSliderRam>().forword);
		Assert.Equal("Backward button", Game.Tex("DirectionBtn").texture.name);
		game.Do("click DirectionBtn", "drag SliderThumb 0.9 0.45", "wait 1.5");
		Assert.Equal(44, Checking.MappedSpeed);
	}

	[Fact]
	public void AcceleratorHandleFollowsThePointerWithinItsBarAndStays()
	{
		var game = Drive();
		game.Do("drag Accel 0.3 0.2");
		// The handle follows the pointer to y 0.2. DiffValue reads 0.14, its height above the
		// bar's bottom at 0.06.
		Assert.Equal(0.2f, Game.Obj("Accel").transform.position.y, 2);
		Assert.Equal(0.14f, TrainMoveController.DiffValue, 2);
		game.Do("drag Accel 0.3 0.9");
		// Pointer y 0.9 is clamped at the bar's top. DiffValue 0.23 puts that top at 0.06 + 0.23 =
		// 0.29.
		Assert.Equal(0.23f, TrainMoveController.DiffValue, 2);
		game.Do("drag Accel 0.3 0.01", "click HornBtn");
		Assert.Equal(0.06f, Game.Obj("Accel").transform.position.y, 2);
		// The handle stays at the bottom after release and after another button is clicked, so
		// DiffValue is 0.
		Assert.Equal(0f, TrainMoveController.DiffValue, 2);
	}

	[Fact]
	public void HornAnnouncementThenEngineSoundFromEightSeconds()
	{
		var game = new Game("Level2");
		// The waits add up to 0.9, 1.1, 3.4, 3.6, 7.9 and 8.1 s. The horn comes at about 1 s, the
		// announcement at about 3.5 s and the slow engine at about 8 s.
		Assert.DoesNotContain("trainHorn", game.Do("wait 0.9"));
		Assert.Contains("[sound] trainHorn", game.Do("wait 0.2"));
		Assert.DoesNotContain("announcement", game.Do("wait 2.3"));
		Assert.Contains("[sound] train station announcement", game.Do("wait 0.2"));
		Assert.DoesNotContain("engine", game.Do("wait 4.3"));
		Assert.Contains("[sound] engine slow", game.Do("wait 0.2"));
	}

	[Fact]
	public void EngineSoundFollowsTheSpeedBand()
	{
		var game = Drive();
		var source = Game.Obj("Train (1)").GetComponent<TrainSound>().Source;
		// Drive has already waited 6 s, and the extra 2 s reaches 8 s, where the previous test
		// expects engine sound to start. Thumb height 0.285 selects the medium clip.
		game.Do("wait 2", "drag SliderThumb 0.9 0.285", "wait 1.5");
		Assert.Equal("engine medium", source.clip.name);
		game.Do("drag SliderThumb 0.9 0.45", "wait 1.5");
		Assert.Equal("engine fast", source.clip.name);
		game.Do("hold BrakeBtn 3");
		// Braking to a stop switches back to the slow clip, which keeps playing.
		Assert.Equal("engine slow", source.clip.name);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void HudShowsLimitXpSpeedAndWarnsOverTheLimit()
	{
		var game = Drive();
		Assert.Equal("02:50", Game.Text("TimeLimit"));
		Assert.Equal("100", Game.Text("SpeedLimit"));
		Assert.Equal("0", Game.Text("CurrentXp"));
		// SpeedLimitSign lowers the limit to 40. Holding 44 inside SpeedZone for 1.1 s costs 2 XP,
		// turns the speed text red and shows the over-speed texture.
		game.Do("enter SpeedLimitSign", "drag SliderThumb 0.9 0.45", "wait 1.5", "enter SpeedZone", "wait 1.1");
		Assert.Equal("40", Game.Text("SpeedLimit"));
		Assert.Equal("44", Game.Text("CurrentSpeed"));
		Assert.Equal("-2", Game.Text("CurrentXp"));
		Assert.Equal(Color.red, Game.Obj("CurrentSpeed").GetComponent<GUIText>().color);
		Assert.True(Game.Tex("OverSpeedTex").enabled);
	}

	[Fact]
	public void TimeRunningOutFailsTheLevelWithConditionThree()
	{
		var game = Drive("Level2");
		// Level2 allows 3:20, which is 200 s, counted from Continue.
		Assert.Equal("03:20", Game.Text("TimeLimit"));
		game.Do("wait 199.4");
		// With 0.6 s left the timer already shows 00:01.
		Assert.Equal("00:01", Game.Text("TimeLimit"));
		Assert.Contains("[scene] LevelFailed", game.Do("wait 1"));
		// Running out of time loads LevelFailed and saves fail condition 3.
		Assert.Equal(3, PlayerPrefs.GetInt("LevelFailCondition"));
	}

	[Fact]
	public void PauseFreezesTimeUntilResumed()
	{
		// "True" does not parse as an int, so the sound pref is stored as a string.
		var game = Drive("Level1", 1, "sound", "True");
		game.Do("wait 1", "click PauseBtn");
		string time = Game.Text("TimeLimit");
		// The clock text must not change during three seconds of pause.
		game.Do("wait 3");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(time, Game.Text("TimeLimit"));
		Assert.True(Game.Shown("Resume") && Game.Shown("Home") && Game.Shown("Retry") && Game.Shown("PauseBg"));
		game.Do("click Resume");
		Assert.Equal(1, Time.timeScale);
		// Resume restores time scale 1, and volume 1 because the sound pref is on.
		Assert.Equal(1, AudioListener.volume);
		Assert.Null(Game.Obj("Pausepage"));
		Assert.False(Game.Any("Resume").GetComponent<GUITexture>().enabled);
	}

	[Theory]
	[InlineData("Home", "Menu", "Menu")]
	[InlineData("Retry", "Loading", "Level1")]
	public void PausePageLeavesTheLevel(string button, string scene, string ends)
	{
		var game = Drive();
		string said = game.Do("click PauseBtn", "click " + button, "wait 0.2");
		// Output lines start with two spaces. Home goes straight to Menu, while Retry passes
		// through Loading back to Level1.
		Assert.StartsWith("  [scene] " + scene, said.Split('\n').First(l => l.Contains("[scene]")));
		Assert.Equal(ends, Engine.SceneName);
		// Leaving from the pause page must not keep time frozen.
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData("HornBtn", "train_horn_02")]
	[InlineData("BellBtn", "trainBell")]
	public void HornAndBellPlayOncePerFourSeconds(string button, string clip)
	{
		var game = Drive();
		game.Do("click " + button, "wait 1", "click " + button);
		// A second press one second later is ignored. The press at four seconds plays again.
		Assert.Equal(1, Sounds(clip));
		game.Do("wait 3", "click " + button);
		Assert.Equal(2, Sounds(clip));
	}

	[Fact]
	public void SliderTutorialFreezesTimeAndClosesOnATap()
	{
		var game = new Game("Level1");
		game.Do("wait 5", "click ContinueBtn", "wait 0.3");
		Assert.True(Game.Tex("SliderPopUpPanel").enabled);
		// The popup appears within 0.3 s of Continue while time still runs. It freezes time by 0.6
		// s.
		Assert.Equal(1, Time.timeScale);
		game.Do("wait 0.3");
		Assert.Equal(0, Time.timeScale);
		game.Do("click SliderPopUpPanel", "wait 1");
		Assert.False(Game.Tex("SliderPopUpPanel").enabled);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SliderTutorialClosedAtOnceLeavesTimeRunning()
	{
		var game = new Game("Level1");
		// Closing it at 0.2 s, before the freeze, must leave time running.
		game.Do("wait 5", "click ContinueBtn", "wait 0.2", "click SliderPopUpPanel", "wait 1");
		Assert.False(Game.Tex("SliderPopUpPanel").enabled);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SliderTutorialWaitsForTheOrbitCamera()
	{
		var game = new Game("Level1");
		game.Do("wait 5");
		// With the orbit camera script disabled the popup stays closed, and it opens within a
		// second of re-enabling.
		Game.Obj("Main Camera (2)").GetComponent<MouseorbitImproved>().enabled = false;
		game.Do("click ContinueBtn", "wait 1");
		Assert.False(Game.Tex("SliderPopUpPanel").enabled);
		Game.Obj("Main Camera (2)").GetComponent<MouseorbitImproved>().enabled = true;
		game.Do("wait 1");
		Assert.True(Game.Tex("SliderPopUpPanel").enabled);
		Assert.Equal(0, Time.timeScale);
	}

	[Theory]
	[InlineData("Level1", "CameraPopUp", "CameraPopupPanel")]
	[InlineData("Level1", "BrakePopUp", "SpeedPopupPanel")]
	[InlineData("Level1", "TimePopUp", "TimePopUpPanel")]
	[InlineData("Level1", "StopPopUp", "StopPopUpPanel")]
	[InlineData("Level1", "HornPopUp", "HornPopUpPanel")]
	[InlineData("Level2", "RightTurnTrigger", "RightTurnPanel")]
	[InlineData("Level2", "LeftTurnTrigger", "LeftTurnPanel")]
	[InlineData("Level3", "StopPopUp", "StopPopUpPanel")]
	[InlineData("Level3", "SignalPopUp", "SignalPopUpPanel")]
	public void TutorialPopupOpensOnceFreezesAndClosesOnATap(string level, string trigger, string panel)
	{
		var game = Drive(level);
		game.Do("enter " + trigger);
		Assert.True(Game.Tex(panel).enabled);
		Assert.Equal(0, Time.timeScale);
		// The trigger is gone after firing, so its popup cannot open twice.
		Assert.Null(Game.Obj(trigger));
		game.Do("click " + panel, "wait 1");
		Assert.False(Game.Tex(panel).enabled);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DirectionTutorialWaitsForStandstill()
	{
		var game = Drive("Level3");
		game.Do("drag SliderThumb 0.9 0.3", "wait 1.5", "enter FrontAndBack", "wait 0.5");
		// Entering the trigger while moving opens nothing. The popup appears only once the brake
		// has stopped the train.
		Assert.False(Game.Tex("FrontAndBackPopupPanel").enabled);
		game.Do("hold BrakeBtn 3");
		Assert.True(Game.Tex("FrontAndBackPopupPanel").enabled);
		Assert.Equal(0, Time.timeScale);
		game.Do("click FrontAndBackPopupPanel", "wait 1");
		Assert.False(Game.Tex("FrontAndBackPopupPanel").enabled);
		Assert.Equal(1, Time.timeScale);
	}
}
