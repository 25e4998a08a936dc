/*
 * Runs the in-game HUD, the pause menu and the one-time tutorial popups for the driving levels.
 * Start scales every GUITexture from a 1280x800 reference layout, hides the pause and popup art,
 * picks the level's countdown from the scene name and records the start time. Update polls the
 * left mouse button each frame: taps on the pause, resume, retry and home buttons switch the pause
 * overlay and Time.timeScale, horn and bell taps play clips with a cooldown, and PlayerPrefs keys
 * that read 1 make a popup appear once. Each popup freezes time and may push HUD elements to z -10
 * until a touch on it restores them. OnGUI turns the shared static startTime into an mm:ss
 * countdown and loads the LevelFailed scene when it runs out.
 */
using UnityEngine;
using System;

public class GameManagerScript : MonoBehaviour {
	public GUITexture InGameHud;
	public GUITexture PauseBtn;
	public GUITexture SpeedLimitHud;
	public GUITexture LightsBtn;
	public GUITexture HornBtn;
	public GUITexture BellBtn;
	public GUITexture CamBtn;
	public GUITexture StopBtn;
	public GUITexture LeftRightBg;
	public GUITexture LeftRightController;
	
	public GUIText SpeedLimit;
	public GUIText CurrentSpeed;
	public GUIText CurrentXp;
	public GUIText TimeLimit;
	
	/// <summary>
	/// Seconds allowed for the current level; TimeForLevels sets it from the scene name, and scenes
	/// it does not list keep the Inspector value.
	/// </summary>
	public float countDownSeconds;
	/// <summary>
	/// Seconds left, recomputed on every OnGUI call as countDownSeconds minus the time elapsed
	/// since startTime.
	/// </summary>
	public float restSeconds;
	
	/// <summary>
	/// Static, so it is shared by every instance and by ResetTimer; it holds the scaled Time.time
	/// at which the countdown began.
	/// </summary>
	public static float startTime;
	
	/// <summary>
	/// Countdown parts produced in OnGUI from roundedRestSeconds and formatted into the TimeLimit
	/// text.
	/// </summary>
	public int displaySeconds;
	public int displayMinutes;
	public int roundedRestSeconds;
	
	/// <summary>
	/// Last formatted countdown string, in the "mm:ss" form built by OnGUI.
	/// </summary>
	private string text;
	
	public GUITexture SliderPopUp;
	public GUITexture CameraPopup;
	public GUITexture FrontAndBackPopup;
	public GUITexture SpeedPopup;
	public GUITexture TimePopUp;
	public GUITexture StopPopUp;
	public GUITexture HornPopUp;
	
	public GUITexture SignalPopUp;
	
	public GUITexture AlphaImg;
	
	public GameObject MainCam2;
	
	/// <summary>
	/// One-shot latch for the Level1 slider popup: Start sets it true, and Update clears it the
	/// first time the orbit camera becomes active, so the popup appears at most once per scene
	/// load.
	/// </summary>
	public bool TempBoolForSliderPopUp;
	
	public GUITexture RightTurn;
	public GUITexture LeftTurn;
	
	public GUITexture PauseBg;
	public GUITexture PauseBlack;
	public GUITexture Retry;
	public GUITexture Home;
	public GUITexture Resume;
	
	public GUITexture OverSpeedTex;
	
	public GUITexture Temp;
	public GameObject PausePage;
	
	/// <summary>
	/// Cooldown flags: while false, a tap on the horn or bell button plays nothing until the
	/// invoked MakeHornSoundTrue or MakeBellSoundTrue sets them back.
	/// </summary>
	public bool HornSoundBool;
	public bool BellSoundBool;
	
	public AudioSource SoundSource;
	
	private GUIStyle myStyle = new GUIStyle();
	
	public GUIStyle myGUIStyle;
	public Font myGameFont;
	public Font myFont;
	
	/// <summary>
	/// Reference resolution of the layout that every pixel size passed to GuiTextureSizer was
	/// measured against.
	/// </summary>
	float buildTexPageWidth = 1280f;
	float buildTexPageHeight = 800f;
	
	// Use this for initialization
	void Start () {

		// The same AudioSource plays both horn and bell, so a new tap on either replaces the clip
		// that is already playing.
		SoundSource = GetComponent<AudioSource>();

		// Runs only when gameConfigs.mee is non-null, so the scene also works when that object is
		// absent.
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.INGAME_page,1);
			PlusButtonsAPIExample.mee.HideButtons();
		}

		// GuiTextureSizer turns reference pixels into screen pixels on each axis separately; an
		// 88x88 button on a 1920x1080 screen becomes 1920*88/1280 = 132 by 1080*88/800 = 118.8
		// pixels, so the aspect ratio follows the screen's.
		GuiTextureSizer(PauseBtn,88f,88f);
		GuiTextureSizer(LightsBtn,88f,88f);
		GuiTextureSizer(HornBtn,88f,88f);
		GuiTextureSizer(BellBtn,88f,88f);

		GuiTextureSizer(SpeedLimitHud,551f,146f);

		GuiTextureSizer(PauseBg,720f,126f);
		// The dark backing of the pause page is sized to the whole reference page, so it fills the
		// screen at any resolution.
		GuiTextureSizer(PauseBlack,buildTexPageWidth,buildTexPageHeight);
		GuiTextureSizer(Retry,238f,112f);
		GuiTextureSizer(Home,238f,112f);
		GuiTextureSizer(Resume,238f,112f);

		GuiTextureSizer(OverSpeedTex,233f,166f);



		// The pause overlay starts hidden; Update shows it only when the pause button is tapped.
		PauseBg.enabled = false;
		PauseBlack.enabled = false;
		Retry.enabled = false;
		Home.enabled = false;
		Resume.enabled = false;
		
		// Time.time keeps running across scene loads, so the start time has to be recorded here
		// for the countdown to measure only this level.
		ResetTimer();
		
		TimeForLevels();
		
		HornSoundBool = true;
		BellSoundBool = true;
		
		// Each level sizes and hides only the popups that its own level-name branch in Update
		// uses.
		if(Application.loadedLevelName == "Level1")
		{
			GuiTextureSizer(SliderPopUp,741f,344f);
			SliderPopUp.enabled = false;
			GuiTextureSizer(CameraPopup,523f,415f);
			CameraPopup.enabled = false;
			GuiTextureSizer(SpeedPopup,523f,376f);
			SpeedPopup.enabled = false;
			GuiTextureSizer(TimePopUp,523f,376f);
			TimePopUp.enabled = false;
			GuiTextureSizer(StopPopUp,601f,420f);
			StopPopUp.enabled = false;
			GuiTextureSizer(HornPopUp,787f,376f);
			HornPopUp.enabled = false;

			// AlphaImg is sized twice; the second call overrides the first, so the dimming image
			// covers the full reference page.
			GuiTextureSizer(AlphaImg,523f,251f);
			AlphaImg.enabled = false;
			GuiTextureSizer(AlphaImg,buildTexPageWidth,buildTexPageHeight);

			// Looked up by name; the Level1 branch of Update reads its MouseorbitImproved
			// component on every frame, so this object must exist in that scene.
			MainCam2 = GameObject.Find("Main Camera (2)");
	
			

		}
			

		if(Application.loadedLevelName == "Level2")
		{
			GuiTextureSizer(RightTurn,616f,440f);
			RightTurn.enabled = false;
			GuiTextureSizer(LeftTurn,760f,424f);
			LeftTurn.enabled = false;
			
		}

		if(Application.loadedLevelName == "Level3")
		{
			GuiTextureSizer(SignalPopUp,836f,436f);
			SignalPopUp.enabled = false;
			GuiTextureSizer(StopPopUp,601f,420f);
			StopPopUp.enabled = false;
			GuiTextureSizer(FrontAndBackPopup,523f,376f);
			FrontAndBackPopup.enabled = false;
		}
		
		// Arms the slider popup latch once per scene load.
		TempBoolForSliderPopUp = true;

		// Places the speed limit HUD with z 29, the same z it gets back after each popup is
		// closed.
		SpeedLimitHud.gameObject.transform.localPosition = new Vector3(0.29f,0.85f,29f);
		
	}
	
	/// <summary>
	/// Called through Invoke from the slider popup, which adds a half-second delay before time
	/// freezes; the slider handler cancels it if the popup is closed first.
	/// </summary>
	void MakeTimeScale0()
	{
		
		Time.timeScale = 0;
		
	}
	
	/// <summary>
	/// Ends the bell cooldown; Update schedules it 4 seconds after a tap, and Invoke counts scaled
	/// time, so the cooldown does not advance while the game is paused.
	/// </summary>
	void MakeBellSoundTrue()
	{
		BellSoundBool  =true;
	}
	
	/// <summary>
	/// Ends the horn cooldown in the same way as the bell; it is scheduled 4 seconds after a horn
	/// tap.
	/// </summary>
	void MakeHornSoundTrue()
	{
		HornSoundBool  =true;
	}
	
	
	// Update is called once per frame
	void Update () {
	
		// Every button has its own GetMouseButtonDown check, and all of them run in the same
		// frame. The pause check comes before the resume check, so the order of these blocks
		// decides what a single tap does when the two rectangles overlap.
		if(Input.GetMouseButtonDown(0))
		{
			Rect pausebtnScreenRect = PauseBtn.GetScreenRect();

			// isActiveAndEnabled makes hidden or disabled textures ignore taps, even though their
			// screen rectangles still exist.
			if(pausebtnScreenRect.Contains(Input.mousePosition)&&PauseBtn.isActiveAndEnabled)
			{

				//pausebtn

				if(PlayerPrefs.GetString("sound")=="True")
				{
					AudioListener.volume = 0;
				}

				
				Debug.Log("Paused");
				PausePage.SetActive(true);
				PauseBg.enabled = true;
				PauseBlack.enabled = true;
				Retry.enabled = true;
				Home.enabled = true;
				Resume.enabled = true;
				// With timeScale 0, Update still runs every frame, so the resume, retry and home
				// buttons keep responding while the game is frozen.
				Time.timeScale = 0;
				
				
				
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			// Resume is enabled only by the pause branch, so this branch can fire only while the
			// pause overlay is visible.
			Rect resumeScreenRect = Resume.GetScreenRect();

			if(resumeScreenRect.Contains(Input.mousePosition)&&Resume.isActiveAndEnabled)
			{
				// Restores the volume under the same "sound" check that muted it when the game was
				// paused.
				if(PlayerPrefs.GetString("sound")=="True")
				{
					AudioListener.volume = 1;
				}

				PauseBg.enabled = false;
				PauseBlack.enabled = false;
				Retry.enabled = false;
				Home.enabled = false;
				Resume.enabled = false;
				// Returns time to normal speed; scaled time then continues, and so does the
				// countdown in OnGUI.
				Time.timeScale =1;
				
				
				
				
				
			}
		}
		
		
		
		if(Input.GetMouseButtonDown(0))
		{
			Rect retryScreenRect = Retry.GetScreenRect();

			if(retryScreenRect.Contains(Input.mousePosition)&&Retry.isActiveAndEnabled)
			{
				if(PlayerPrefs.GetString("sound")=="True")
				{
					AudioListener.volume = 1;
				}
				

				PauseBg.enabled = false;
				PauseBlack.enabled = false;
				Retry.enabled = false;
				Home.enabled = false;
				Resume.enabled = false;
				// Time.timeScale carries over across scene loads, so it is reset to 1 before the
				// reload; otherwise the reloaded level would start frozen.
				Time.timeScale =1;	
				// Reloads the current scene by its own name. The new instance's Start resets the
				// timer and the popup latch.
				Application.LoadLevel(Application.loadedLevelName);
				
			}
		}
		
		
		if(Input.GetMouseButtonDown(0))
		{
			Rect homeScreenRect = Home.GetScreenRect();

			if(homeScreenRect.Contains(Input.mousePosition)&&Home.isActiveAndEnabled)
			{
				

				PauseBg.enabled = false;
				PauseBlack.enabled = false;
				Retry.enabled = false;
				Home.enabled = false;
				Resume.enabled = false;
				// Normal time is restored here too before the Menu scene is loaded, for the same
				// reason as retry.
				Time.timeScale =1;
				Application.LoadLevel("Menu");
				
			}
		}
		
		
		
		
		
		
		
		if(Input.GetMouseButtonDown(0))
		{
			
			Rect bellButtonScreenRect = BellBtn.GetScreenRect();
			if(bellButtonScreenRect.Contains(Input.mousePosition)&&BellBtn.isActiveAndEnabled)
			{
				
				Debug.Log("Bell");
				// The clip plays only when the cooldown flag is true, but the reset Invoke below
				// is scheduled on every tap, even one made during the cooldown.
				if(BellSoundBool==true)
				{
					
					// Loads the clip from Resources by name on each tap and assigns it to the
					// shared source, cutting off any horn sound that is playing.
					SoundSource.clip = Resources.Load("trainBell") as AudioClip;
					SoundSource.Play();
					

					BellSoundBool = false;	
				}
				Invoke("MakeBellSoundTrue",4f);
				
				
				
				
				
				
				
				
				
				
			}
			
			
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			
			
			Rect hornButtonScreenRect = HornBtn.GetScreenRect();
			if(hornButtonScreenRect.Contains(Input.mousePosition)&&HornBtn.isActiveAndEnabled)
			{
				Debug.Log("Horn");
				if(HornSoundBool ==true)
				{
					
					// The horn follows the same pattern as the bell: load the clip, play it, then
					// block further plays until MakeHornSoundTrue runs.
					SoundSource.clip = Resources.Load("train_horn_02") as AudioClip;
					SoundSource.Play();
					
					
					Debug.Log("Horn");
					
					HornSoundBool = false;	
				}
				Invoke("MakeHornSoundTrue",4f);

				
				
				
				
				
				
				
			}
			
		}
		
		
		
		
		// Fires once in Level1, on the first frame in which the orbit camera script on MainCam2 is
		// active and enabled. The popup appears at once, but time freezes only 0.5 scaled seconds
		// later through MakeTimeScale0.
		if(Application.loadedLevelName == "Level1"&&MainCam2.gameObject.GetComponent<MouseorbitImproved>().isActiveAndEnabled&&TempBoolForSliderPopUp ==true)
		{
			SliderPopUp.enabled = true;
			TempBoolForSliderPopUp = false;
			
		// z orders these legacy GUI elements, so moving the HUD to -10 puts it behind the popup
		// and stops it covering the message.
		PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,-10f);
			CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,-10f);
			LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,-10f);
			SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,-10f);
			HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,-10f);
			BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,-10f);
			StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,-10f);
			LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,-10f);
			SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,-10f);
			CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,-10f);
			CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,-10f);
			TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,-10f);
			Invoke("MakeTimeScale0",0.5f);
		}
			
			
		
		if(Application.loadedLevelName == "Level1")
		{
			
			// Popups use GetMouseButton (held) rather than the press-down check, so a touch that
			// is held or dragged onto the popup also closes it.
			if(Input.GetMouseButton(0))
			{
				Rect sliderScreenRect = SliderPopUp.GetScreenRect();

				if(sliderScreenRect.Contains(Input.mousePosition)&&SliderPopUp.isActiveAndEnabled)
				{
				
					
					
					SliderPopUp.enabled=false;
					Time.timeScale = 1;
					// Cancels the pending freeze, so closing the slider popup within the first 0.5
					// seconds does not leave the game frozen afterwards.
					CancelInvoke("MakeTimeScale0");
				
					
					AlphaImg.enabled = false;
 
					// Restores the normal HUD depths: buttons at 0, camera button 22, speed limit
					// HUD 29, stop button 32 and texts 31. Each popup close handler below writes
					// the same values.
					PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,0f);
				CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,22f);
					LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,0);
					SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,29);
					HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,0f);
					BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,0f);
					StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,32f);
					LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,0);
					SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,31f);
					CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,31f);
					CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,31f);
					TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,31f);
					
				}
			}
			
			
			
			
			
			
			// A value of 1 shows the camera popup once; writing 2 below stops it from appearing
			// again on later frames or later runs.
			if(PlayerPrefs.GetInt("ShowCamPopup")==1)
			{
				CameraPopup.enabled=true;
				
				Time.timeScale = 0;
				
				// The dimming image is placed at z 26; the camera button goes to 27, above it, so
				// it stays visible while the rest of the HUD drops to -10.
				AlphaImg.enabled = true;
				AlphaImg.transform.position = new Vector3(AlphaImg.transform.position.x,AlphaImg.transform.position.y,26f);
				
				PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,-10f);
				CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,27f);
				LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,-10f);
				SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,-10f);
				HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,-10f);
				BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,-10f);
				StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,-10f);
				LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,-10f);
				SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,-10f);
				CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,-10f);
				CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,-10f);
				TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,-10f);
				
				
				
				PlayerPrefs.SetInt("ShowCamPopup",2);
				
				
				
				
			}
			
			
			
			if(Input.GetMouseButton(0))
			{
				Rect camScreenRect = CameraPopup.GetScreenRect();

				// Closing the popup needs a touch inside its screen rectangle while it is enabled;
				// touches elsewhere leave the game frozen.
				if(camScreenRect.Contains(Input.mousePosition)&&CameraPopup.isActiveAndEnabled)
				{
				
				
					
					CameraPopup.enabled=false;
					Time.timeScale = 1;
					
					AlphaImg.enabled = false;

					PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,0f);
				CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,22f);
					LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,0);
					SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,29);
					HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,0f);
					BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,0f);
					StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,32f);
					LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,0);
					SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,31f);
					CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,31f);
					CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,31f);
					TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,31f);
					
					
				}
			}
			
			
			
			// The brake popup keeps the speed limit HUD (27) and its texts (28) above the dimmer
			// at 26, so the values the popup points to stay readable.
			if(PlayerPrefs.GetInt("ShowBrakePopup")==1)
			{
				SpeedPopup.enabled=true;
				Time.timeScale = 0;
				AlphaImg.enabled = true;
				AlphaImg.transform.position = new Vector3(AlphaImg.transform.position.x,AlphaImg.transform.position.y,26f);
				
				PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,-10f);
				CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,-10f);
				LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,-10f);
				SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,27f);
				HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,-10f);
				BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,-10f);
				StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,-10f);
				LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,-10f);
				SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,28f);
				CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,28f);
				CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,28f);
				TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,28f);
				
				// Marks the brake popup as shown so this branch does not run again.
				PlayerPrefs.SetInt("ShowBrakePopup",2);
				
				
				
				
			}
			
			
			
			if(Input.GetMouseButton(0))
			{
				Rect speedScreenRect = SpeedPopup.GetScreenRect();

				if(speedScreenRect.Contains(Input.mousePosition)&&SpeedPopup.isActiveAndEnabled)
				{
				
					
					
					SpeedPopup.enabled=false;
					Time.timeScale = 1;
					
					AlphaImg.enabled = false;
					
					PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,0f);
				CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,22f);
					LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,0);
					SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,29);
					HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,0f);
					BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,0f);
					StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,32f);
					LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,0);
					SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,31f);
					CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,31f);
					CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,31f);
					TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,31f);
				}
			}
			
			
			
			// The time popup uses the same depths as the brake popup, with the speed HUD and texts
			// above the dimmer and the other buttons hidden behind it.
			if(PlayerPrefs.GetInt("ShowTimePopup")==1)
			{
				TimePopUp.enabled=true;
				Time.timeScale = 0;
				AlphaImg.enabled = true;
				AlphaImg.transform.position = new Vector3(AlphaImg.transform.position.x,AlphaImg.transform.position.y,26f);
				
				PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,-10f);
				CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,-10f);
				LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,-10f);
				SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,27f);
				HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,-10f);
				BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,-10f);
				StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,-10f);
				LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,-10f);
				SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,28f);
				CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,28f);
				CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,28f);
				TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,28f);
				
				
				PlayerPrefs.SetInt("ShowTimePopup",2);
			}
			
			
			
			if(Input.GetMouseButton(0))
			{
				Rect timeScreenRect = TimePopUp.GetScreenRect();

				if(timeScreenRect.Contains(Input.mousePosition)&&TimePopUp.isActiveAndEnabled)
				{
				
				
					
					TimePopUp.enabled=false;
					Time.timeScale = 1;
					
					AlphaImg.enabled = false;
					
					PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,0f);
				 CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,22f);
					LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,0);
					SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,29);
					HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,0f);
					BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,0f);
					StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,32f);
					LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,0);
					SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,31f);
					CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,31f);
					CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,31f);
					TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,31f);
					
				}
			}
			
			
			
			// For the stop popup the dimmer moves up to 27 and only the stop button (28) stays in
			// front of it.
			if(PlayerPrefs.GetInt("ShowStopPopup")==1)
			{
				StopPopUp.enabled=true;
				Time.timeScale = 0;
				
				AlphaImg.enabled = true;
				AlphaImg.transform.position = new Vector3(AlphaImg.transform.position.x,AlphaImg.transform.position.y,27f);
				
				PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,-10f);
				CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,-10f);
				LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,-10f);
				SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,-10f);
				HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,-10f);
				BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,-10f);
				StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,28f);
				LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,-10f);
				
				SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,-10f);
				CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,-10f);
				CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,-10f);
				TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,-10f);
				
				PlayerPrefs.SetInt("ShowStopPopup",2);
				
				
				
				
			}
			
			
			
			if(Input.GetMouseButton(0))
			{
				Rect stopScreenRect = StopPopUp.GetScreenRect();

				if(stopScreenRect.Contains(Input.mousePosition)&&StopPopUp.isActiveAndEnabled)
				{
					
					
					StopPopUp.enabled=false;
					Time.timeScale = 1;
					
					AlphaImg.enabled = false;

					PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,0f);
				CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,22f);
					LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,0);
					SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,29);
					HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,0f);
					BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,0f);
					StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,32f);
					LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,0);
					SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,31f);
					CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,31f);
					CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,31f);
					TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,31f);
				}
			}
			
			
			
			// For the horn popup the horn button alone is raised to 28, above the dimmer at 27.
			if(PlayerPrefs.GetInt("HornPopUp")==1)
			{
				HornPopUp.enabled=true;
				Time.timeScale = 0;
				
				AlphaImg.enabled = true;
				AlphaImg.transform.position = new Vector3(AlphaImg.transform.position.x,AlphaImg.transform.position.y,27f);
				
				PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,-10f);
				CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,-10f);
				LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,-10f);
				SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,-10f);
				HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,28f);
				BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,-10f);
				StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,-10f);
				LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,-10f);
				SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,-10f);
				CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,-10f);
				CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,-10f);
				TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,-10f);
				
				PlayerPrefs.SetInt("HornPopUp",2);
				
				
				
				
			}
			
			
			
			if(Input.GetMouseButton(0))
			{
				Rect hornScreenRect = HornPopUp.GetScreenRect();

				if(hornScreenRect.Contains(Input.mousePosition)&&HornPopUp.isActiveAndEnabled)
				{
					
					
					HornPopUp.enabled=false;
					Time.timeScale = 1;
					
					AlphaImg.enabled = false;

					PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,0f);
				CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,22f);
					LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,0);
					SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,29);
					HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,0f);
					BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,0f);
					StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,32f);
					LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,0);
					SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,31f);
					CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,31f);
					CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,31f);
					TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,31f);
				}
			}
			
		}
		
		
		
		
		
		
		
		// Level2 turn popups only freeze time and show the image; they do not move the HUD or use
		// the dimmer.
		if(Application.loadedLevelName == "Level2")
		{
			
			// When the key reads 1 the popup is shown and the key becomes 2, so it shows once.
			if(PlayerPrefs.GetInt("RightTurnTrigger")==1)
			{
				RightTurn.enabled=true;
				Time.timeScale = 0;
				PlayerPrefs.SetInt("RightTurnTrigger",2);
			}
			
			
			if(Input.GetMouseButton(0))
			{
				Rect rightTurnScreenRect = RightTurn.GetScreenRect();

				if(rightTurnScreenRect.Contains(Input.mousePosition)&&RightTurn.isActiveAndEnabled)
				{
				
				
					
					RightTurn.enabled=false;
					Time.timeScale = 1;
				
				}
			}
			
			
			
			
			
			
			if(PlayerPrefs.GetInt("LeftTurnTrigger")==1)
			{
				LeftTurn.enabled=true;
				Time.timeScale = 0;
				PlayerPrefs.SetInt("LeftTurnTrigger",2);
			}
			
			
			if(Input.GetMouseButton(0))
			{
				Rect leftTurnScreenRect = LeftTurn.GetScreenRect();

				if(leftTurnScreenRect.Contains(Input.mousePosition)&&LeftTurn.isActiveAndEnabled)
				{
				
				
					
					LeftTurn.enabled=false;
					Time.timeScale = 1;
				
				}
			}
			
			
			
			
		}
		
		if(Application.loadedLevelName == "Level3")
		{
			// The Level3 stop popup moves the HUD the same way as in Level1, but without the
			// AlphaImg dimmer.
			if(PlayerPrefs.GetInt("ShowStopPopup")==1)
			{
				StopPopUp.enabled=true;
				Time.timeScale = 0;
				
				PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,-10f);
				CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,-10f);
				LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,-10f);
				SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,-10f);
				HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,-10f);
				BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,-10f);
				StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,28f);
				LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,-10f);
				SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,-10f);
				CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,-10f);
				CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,-10f);
				TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,-10f);
				
				PlayerPrefs.SetInt("ShowStopPopup",2);
				
				
				
				
			}
			
			
			
			if(Input.GetMouseButton(0))
			{
				Rect stopScreenRect = StopPopUp.GetScreenRect();

				if(stopScreenRect.Contains(Input.mousePosition)&&StopPopUp.isActiveAndEnabled)
				{
					
					
					StopPopUp.enabled=false;
					Time.timeScale = 1;
					

					
					PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,0f);
				CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,22f);
					LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,0);
					SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,29);
					HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,0f);
					BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,0f);
					StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,32f);
					LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,0);
					SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,31f);
					CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,31f);
					CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,31f);
					TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,31f);
				}
			}
			
			
			// The key alone is not enough: MappedSpeed must be strictly between -5 and 5 and
			// camview must not be 6. At speed 4 the popup shows, at 5 it waits, and the key stays
			// 1 until these conditions hold on some frame.
			if(PlayerPrefs.GetInt("FrontAndBackPopup")==1&&Checking.MappedSpeed>-5&&Checking.MappedSpeed<5 && CamFollow.camview!=6)
			{
				
				
				
				FrontAndBackPopup.enabled=true;
				Time.timeScale = 0;
				
				
				PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,-10f);
				CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,-10f);
				LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,-10f);
				SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,-10f);
				HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,-10f);
				BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,-10f);
				StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,28f);
				LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,-10f);
				SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,-10f);
				CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,-10f);
				CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,-10f);
				TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,-10f);
				
				// Set to 2 only inside this branch, so the popup can still appear later while the
				// speed or camera condition has not yet been met.
				PlayerPrefs.SetInt("FrontAndBackPopup",2);
				
				
				
				
			}
			
			
			if(Input.GetMouseButton(0))
			{
				Rect frntNbckScreenRect = FrontAndBackPopup.GetScreenRect();

				if(frntNbckScreenRect.Contains(Input.mousePosition)&&FrontAndBackPopup.isActiveAndEnabled)
				{
					
					
					FrontAndBackPopup.enabled=false;
					Time.timeScale = 1;
					

					
					PauseBtn.transform.position = new Vector3(PauseBtn.transform.position.x,PauseBtn.transform.position.y,0f);
				CamBtn.transform.position = new Vector3(CamBtn.transform.position.x,CamBtn.transform.position.y,22f);
					LightsBtn.transform.position = new Vector3(LightsBtn.transform.position.x,LightsBtn.transform.position.y,0);
					SpeedLimitHud.transform.position = new Vector3(SpeedLimitHud.transform.position.x,SpeedLimitHud.transform.position.y,29);
					HornBtn.transform.position = new Vector3(HornBtn.transform.position.x,HornBtn.transform.position.y,0f);
					BellBtn.transform.position = new Vector3(BellBtn.transform.position.x,BellBtn.transform.position.y,0f);
					StopBtn.transform.position = new Vector3(StopBtn.transform.position.x,StopBtn.transform.position.y,32f);
					LeftRightBg.transform.position = new Vector3(LeftRightBg.transform.position.x,LeftRightBg.transform.position.y,0);
					SpeedLimit.transform.position = new Vector3(SpeedLimit.transform.position.x,SpeedLimit.transform.position.y,31f);
					CurrentSpeed.transform.position = new Vector3(CurrentSpeed.transform.position.x,CurrentSpeed.transform.position.y,31f);
					CurrentXp.transform.position = new Vector3(CurrentXp.transform.position.x,CurrentXp.transform.position.y,31f);
					TimeLimit.transform.position = new Vector3(TimeLimit.transform.position.x,TimeLimit.transform.position.y,31f);
				}
			}
			
			
			
			
		}
		
		// A second Level3 block, which handles the signal popup on its own without moving the HUD.
		if(Application.loadedLevelName == "Level3")
		{
			
			
			// Shows the signal popup once and freezes time; the tap handler below resumes the
			// game.
			if(PlayerPrefs.GetInt("SignalPopUp")==1)
			{
				SignalPopUp.enabled=true;
				Time.timeScale = 0;
				PlayerPrefs.SetInt("SignalPopUp",2);
			}
			
			
			if(Input.GetMouseButton(0))
			{
				Rect signalScreenRect = SignalPopUp.GetScreenRect();

				if(signalScreenRect.Contains(Input.mousePosition)&&SignalPopUp.isActiveAndEnabled)
				{
				
				
					
					SignalPopUp.enabled=false;
					Time.timeScale = 1;
				
				}
			}
			
			
			
			
			
			
			
			
			
		}
		
		
		
		
		
		
		
		// The HUD texts are refreshed from PlayerPrefs and the shared speed on every frame; a font
		// size of Screen.width/40 gives 32 at 1280 wide and 48 at 1920.
		SpeedLimit.text = PlayerPrefs.GetInt("BrakeValue").ToString();
		SpeedLimit.fontSize = Screen.width / 40 ;
		
		CurrentXp.text = PlayerPrefs.GetInt("LevelXp").ToString();
		CurrentXp.fontSize = Screen.width / 40 ;
		
		CurrentSpeed.text  = Checking.MappedSpeed.ToString();
		CurrentSpeed.fontSize = Screen.width / 40 ;
		
		
		// NormalSpeed 0 shows the speed in yellow with the overspeed image hidden, and 1 shows it
		// in red with the image visible; any other value keeps the previous state.
		if(PlayerPrefs.GetInt("NormalSpeed")==0)
		{
			CurrentSpeed.color = Color.yellow;
			OverSpeedTex.enabled = false;
		}
		
		if(PlayerPrefs.GetInt("NormalSpeed")==1)
		{
			CurrentSpeed.color = Color.red;
			OverSpeedTex.enabled = true;
		}
		
		
		
		
	}
	
	
	
	
	/// <summary>
	/// Unity may call OnGUI several times per frame, once for each GUI event, and each call
	/// recomputes the countdown and rewrites the TimeLimit text.
	/// </summary>
	void OnGUI()
	{
		
		myGUIStyle.font = myGameFont;
		myGUIStyle.normal.textColor = Color.white;
		
		// myStyle gets its font, colour and size again on each call, so a screen width that
		// changes at run time is picked up.
		myStyle.font = myFont;
		myStyle.normal.textColor = Color.white;
		
		myStyle.fontSize = Screen.width / 40 ;
		
		// Time.time is scaled time, so the countdown stops while timeScale is 0 (paused or a popup
		// open). Example: countDownSeconds 170 and t 45.3 give restSeconds 124.7.
		float t= Time.time - startTime;
		restSeconds =countDownSeconds - t;
		
		
		// When time runs out, fail condition 3 is stored for the LevelFailed scene, which is then
		// loaded.
		if(restSeconds <=0)
		{
			Debug.Log("No time");
			PlayerPrefs.SetInt("LevelFailCondition",3);
			Application.LoadLevel("LevelFailed");
		}
		
		
		
		
		
		
		// Rounding up keeps a partial second on screen: 124.7 becomes 125, and 0.2 shows as 00:01
		// rather than 00:00.
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		
		
		// 125 gives 125 % 60 = 5 seconds and 125 / 60 = 2 minutes, so the text reads "02:05". Abs
		// keeps the digits positive if the value goes below zero before the scene changes.
		displaySeconds = Math.Abs(roundedRestSeconds % 60);
		
		displayMinutes = Math.Abs(roundedRestSeconds /60);
		
		
		text = string.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds );

		TimeLimit.text=text;
		TimeLimit.fontSize = Screen.width / 40 ;
		
	}
	
	
	
	/// <summary>
	/// Picks the countdown length by exact scene name; the checks are independent ifs, and a name
	/// that matches none leaves countDownSeconds as it was.
	/// </summary>
	void TimeForLevels()
	{
		if(Application.loadedLevelName == "Level1")
		{
			countDownSeconds = 170f;
		}
			
		
		
		if(Application.loadedLevelName == "Level2")
		{
			countDownSeconds = 200f;
		}
		
		if(Application.loadedLevelName == "Level3")
		{
			countDownSeconds = 500f;
		}
		
		if(Application.loadedLevelName == "Level10")
		{
			countDownSeconds = 420f;
		}
		if(Application.loadedLevelName == "Level11")
		{
			countDownSeconds = 440f;
		}
		if(Application.loadedLevelName == "Level12")
		{
			countDownSeconds = 460f;
		}
		if(Application.loadedLevelName == "Level13")
		{
			countDownSeconds = 420f;
		}
		if(Application.loadedLevelName == "Level19")
		{
			countDownSeconds = 650f;
		}
		if(Application.loadedLevelName == "Level4")
		{
			countDownSeconds = 500f;
		}
		if(Application.loadedLevelName == "Level7")
		{
			countDownSeconds = 550f;
		}
		if(Application.loadedLevelName == "Level5")
		{
			countDownSeconds = 450f;
		}
		if(Application.loadedLevelName == "Level6")
		{
			countDownSeconds = 420f;
		}
		if(Application.loadedLevelName == "Level14")
		{
			countDownSeconds = 420f;
		}
		
		if(Application.loadedLevelName == "Level20")
		{
			countDownSeconds = 350f;
		}
		if(Application.loadedLevelName == "Level15")
		{
			countDownSeconds = 360f;
		}
		
		if(Application.loadedLevelName == "Level8")
		{
			countDownSeconds = 650f;
		}
		
		if(Application.loadedLevelName == "Level9")
		{
			countDownSeconds = 480f;
		}
		
		if(Application.loadedLevelName == "Level16")
		{
			countDownSeconds = 360f;
		}
		
		if(Application.loadedLevelName == "Level17")
		{
			countDownSeconds = 360f;
		}
		
		if(Application.loadedLevelName == "Level18")
		{
			countDownSeconds = 500f;
		}
		
		if(Application.loadedLevelName == "Level21")
		{
			countDownSeconds = 650f;
		}
		
	}
	
	
	/// <summary>
	/// Static, so it can be called without an instance; it sets the shared startTime to the current
	/// scaled time, which restarts the countdown measured in OnGUI.
	/// </summary>
	public static void ResetTimer(  ){
        
		startTime = Time.time ;

    }
	
	/// <summary>
	/// Sets pixelInset from the origin, with width Screen.width*(w/1280) and height
	/// Screen.height*(h/800); a 551x146 texture on a 1280x800 screen keeps exactly 551x146.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
		
		guitextureName.pixelInset = new Rect(0,0,  Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight) );
    }
	
	
	
	
	
	
}
