/*
 * Drives the main menu scene: it slides menu, settings and quit-popup elements on and off screen
 * with iTween, and routes taps on GUITextures to scenes, Play Games services, purchases and store
 * links. Three flags (menupage, settingspage, exitpage) gate which taps and Escape presses are
 * handled, and the show/hide coroutines set them only after their tweens have had time to run.
 * Start rescales every child GUITexture from the ScreenWidth/ScreenHeight reference to the real
 * screen, hides everything, and shows the menu one second later. Sign-in state is read from
 * PlayGameServices whenever authentication events fire, so the sign-in and sign-out buttons stay
 * in step.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using System;
using UnityEngine.UI;

public class Newmenu : MonoBehaviour 
{

	/// <summary>
	/// Set in Awake to the latest instance, so it refers to the menu of the currently loaded scene.
	/// </summary>
	public static Newmenu instance;

	public GUITexture dummy;
	public AudioClip buttonsound;

	public GameObject Quitpopup;
	public GUITexture yes;
	public GUITexture no;
	
	public bool menupage;
	public bool settingspage;
	public bool exitpage;

	public GameObject sbg;
	public GUITexture Title;

	public GUITexture settings_home;
	public GUITexture settings_moregames;

	public GUITexture sounddummy;
	public GUITexture soundbutton;
	/// <summary>
	/// Printed by CheckSound but not assigned here; the sound setting itself is kept in PlayerPrefs
	/// under "sound".
	/// </summary>
	public static bool sound;

	public GameObject topbar;
	public GUIText totalcoins;
	public GUIText skilltext;
	public GUITexture settingsbutton;
	public GUITexture fb;
	public GUITexture leaderboard;
	public GUITexture achievements;
	public GUITexture store;
	public GUITexture moregames;
	public GUITexture play;
	public GUITexture noads;
	public GameObject gplus;
	public GUITexture signin;
	public GUITexture signout;
	public GUITexture bg;

	/// <summary>
	/// Per-texture ratios of reference size to authored inset, reused across the loop in
	/// SetUIResolution.
	/// </summary>
	float DivideX;
	float DivideY;
	float DivideWidth;
	float DivideHeight;
	/// <summary>
	/// Reference resolution the insets were authored for; SetUIResolution scales from these to the
	/// real screen.
	/// </summary>
	public float ScreenWidth;	
	public float ScreenHeight;

	public GUITexture[] allTextures;

	/// <summary>
	/// Static, so it survives scene reloads and limits the automatic sign-in attempt in Awake to
	/// the first menu load of the session.
	/// </summary>
	public static bool playgame;

	
	#region HandleEvents
	/// <summary>
	/// Subscriptions are paired with removals in OnDisable so a destroyed menu does not keep
	/// receiving Play Games callbacks.
	/// </summary>
	private void OnEnable()
	{
		GPGManager.authenticationSucceededEvent += HandleauthenticationSucceededEvent;
		GPGManager.authenticationFailedEvent += HandleauthenticationFailedEvent;
		GPGManager.userSignedOutEvent += CheckGoogleSignin;
	}
	void HandleauthenticationFailedEvent (string error)
	{
		Debug.Log("Authentication failed :: " + error);
	}

	private void OnDisable()
	{
		GPGManager.authenticationSucceededEvent -= HandleauthenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= HandleauthenticationFailedEvent;
		GPGManager.userSignedOutEvent -= CheckGoogleSignin;
	}

	/// <summary>
	/// Refreshes the sign-in and sign-out buttons first, then optionally opens the achievements or
	/// leaderboard UI, depending on the GameConfigs2015 flags.
	/// </summary>
	void HandleauthenticationSucceededEvent (string obj)
	{
		CheckGoogleSignin();
		if(GameConfigs2015.ShowAchievementsOnSignIn)
		{
			GSConfig.ShowAchievements();
		}
		
		if(GameConfigs2015.ShowLeaderBoardsOnSignIn)
		{
			GSConfig.ShowLeaderBoard();
		}
	}
	#endregion

	void Awake()
	{
		instance = this;
		if(!playgame)
		{
			if(!Prime31.PlayGameServices.isSignedIn())
			{
				Prime31.PlayGameServices.authenticate();
			}
			playgame = true;
		}

		
		// Runs only when gameConfigs.mee is set.
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.MENU_page, 1);
		}
		menupage = false;
		settingspage = false;
		exitpage = false;
		// Parks the quit popup at y 10, off the visible area, until ShowExitPage moves it to the
		// origin.
		Quitpopup.transform.position = new Vector3(0,10,0);
	}
	
	void Start()
	{
		// Collects the GUITextures before scaling; textures on objects that are inactive at this
		// moment are not included by this call.
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
		// Overrides the scaled inset of the background: it is centred on its anchor and made 10%
		// larger than the screen, so it covers the edges.
		bg.pixelInset = new Rect(0-Screen.width/2,0-Screen.height/2,Screen.width*1.1f,Screen.height*1.1f);

		CheckGoogleSignin();

		// Font size is 3% of screen width, for example 1280 px wide gives (int)38.4 = 38.
		skilltext.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.03f);
		totalcoins.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.03f);

		totalcoins.GetComponent<GUIText>().text = PlayerPrefs.GetInt("TotalMoney").ToString();
		skilltext.GetComponent<GUIText>().text = PlayerPrefs.GetInt("TotalXP").ToString();

		// Fades the dummy texture to transparent after 0.2 s.
		iTween.FadeTo(dummy.gameObject,iTween.Hash("alpha",0,"delay",0.2f));
		StartCoroutine("HideMenuElements");
		StartCoroutine("HideSettingspage");
		// The menu slides in one second after the hide coroutines have moved everything off
		// screen.
		Invoke("ShowMenu",1);
	}

	public static int firsttime = 1;
	public void ShowMenu()
	{
		StartCoroutine("ShowMenuElements");
        // Set to 2 after the first display of the menu.
        firsttime = 2;
    }

	/// <summary>
	/// Tweens each element from its off-screen position to its resting viewport position with
	/// staggered durations (0.5 to 1.3 s). menupage becomes true only after 1 s, so taps during the
	/// slide-in are ignored.
	/// </summary>
	IEnumerator ShowMenuElements()
	{
		Title.enabled = true;
        iTween.MoveTo(topbar.gameObject, iTween.Hash("y", 0.94f, "time", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(skilltext.gameObject, iTween.Hash("y", 0.93f, "time", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(totalcoins.gameObject, iTween.Hash("y", 0.93f, "time", 0.5f, "easeType", iTween.EaseType.easeOutExpo));

		 iTween.MoveTo(settingsbutton.gameObject, iTween.Hash("x", 0.3f, "time", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
		 iTween.MoveTo(fb.gameObject, iTween.Hash("x", 0.185f, "time", 0.7f, "easeType", iTween.EaseType.easeOutExpo));
		  iTween.MoveTo(gplus.gameObject, iTween.Hash("x", 0f, "time", 0.9f, "easeType", iTween.EaseType.easeOutExpo));
		   iTween.MoveTo(noads.gameObject, iTween.Hash("x", 0.86f, "time", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(leaderboard.gameObject, iTween.Hash("y", 0.13f, "time", 1.1f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(achievements.gameObject, iTween.Hash("y", 0.13f, "time", 1.3f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(store.gameObject, iTween.Hash("y",0.11f, "time", 1.0f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(moregames.gameObject, iTween.Hash("y",0.27f, "time", 1f, "easeType", iTween.EaseType.easeOutExpo));
         iTween.MoveTo(play.gameObject, iTween.Hash("y", 0.42f, "time", 1f, "easeType", iTween.EaseType.easeOutExpo));
		yield return new WaitForSeconds(1);
		menupage = true;
	}


	/// <summary>
	/// Keeps each texture's inset proportional to the reference resolution. For example, with
	/// ScreenWidth 800 and inset x 200, DivideX is 4, so on a 1600 px screen x becomes 400. An
	/// inset of 0 gives an infinite ratio and stays 0 after the second division.
	/// </summary>
	void SetUIResolution()
	{
		foreach(var guiTexture in allTextures)
		{
			DivideX = ScreenWidth/guiTexture.pixelInset.x;
			DivideY = ScreenHeight/guiTexture.pixelInset.y;
			DivideWidth = ScreenWidth/guiTexture.pixelInset.width;
			DivideHeight = ScreenHeight/guiTexture.pixelInset.height;
			guiTexture.pixelInset = new Rect(Screen.width/DivideX,Screen.height/DivideY,Screen.width/DivideWidth,Screen.height/DivideHeight);
			
		}
	}

	/// <summary>
	/// Calls itself again every second while the player is signed in and the "PGSSignedIn" key is
	/// missing; it stops once the key exists or the player is signed out.
	/// </summary>
	void waitAndCheckImage()
	{
		if(!PlayerPrefs.HasKey("PGSSignedIn") && PlayGameServices.isSignedIn())
		{
			Invoke("waitAndCheckImage",1);
		}
	}

	/// <summary>
	/// The delay lets HideMenuElements clear the menu before the popup appears. exitpage turns on
	/// only after this, so the Escape press that opened it is not also read as closing it.
	/// </summary>
	IEnumerator ShowExitPage()
	{
		yield return new WaitForSeconds(0.5f);
		Quitpopup.transform.position = new Vector3(0,0,0);
		exitpage = true;
	}
	
	IEnumerator HideExitPage()
	{
		yield return new WaitForSeconds(0.2f);
		Quitpopup.transform.position = new Vector3(0,10,0);
		exitpage = false;
	}
	
	/// <summary>
	/// Runs every frame: it applies the stored sound setting, handles Escape navigation between the
	/// three pages, and handles taps. Any stored "sound" value other than "True" or "False" leaves
	/// the volume and the toggle knob unchanged.
	/// </summary>
	void Update()
	{
		PlayerPrefs.SetString("sound", PlayerPrefs.GetString("sound"));
		if(PlayerPrefs.GetString("sound") =="True")
		{
			// Moves the toggle knob to the "on" side and unmutes all audio globally.
			sounddummy.transform.localPosition = new Vector3(0.521f,0.27f,4);
			AudioListener.volume = 1;
		}
		if(PlayerPrefs.GetString("sound") =="False")
		{
			sounddummy.transform.localPosition = new Vector3(0.478f,0.27f,4);
			AudioListener.volume = 0;
		}
		// The checks run in sequence within one frame. After the menu branch starts, menupage
		// stays true until HideMenuElements finishes 0.5 s later, and exitpage is still false, so
		// a single press does not cascade into the later branches.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(menupage)
			{
				StartCoroutine("HideMenuElements");
				StartCoroutine("ShowExitPage");
				print("showexitpage");
			}
			if(settingspage)
			{
				settingspage = false;
				StartCoroutine("HideSettingspage");
				StartCoroutine("ShowMenuElements");
			}
			if(exitpage)
			{
				exitpage = false;
				StartCoroutine("HideExitPage");
				StartCoroutine("ShowMenuElements");
			}
		}

		// The Facebook share fires on button release whether or not any page flag is set, in
		// addition to the press feedback handled below.
		if(Input.GetMouseButtonUp(0))
		{
			if(fb.GetScreenRect().Contains(Input.mousePosition))
			{
				FBMainMenu.Instance.ShareLevelCompleteNormal();
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			
			if(menupage)
			{
				if(settingsbutton.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(settingsbutton.gameObject, iTween.Hash("x",0.01,"y",0.01));
					// Cleared at once so that further taps cannot act on menu buttons while the
					// settings page slides in. settingspage turns true only 0.6 s later, so this
					// tap does not also reach the settings checks.
					menupage = false;
					StartCoroutine("HideMenuElements");
					StartCoroutine("ShowSettingspage");
					print("settings");
				}
				if(fb.GetScreenRect().Contains(Input.mousePosition))
				{
					print("fb");
					PlayButtonSound();
					iTween.PunchScale(fb.gameObject, iTween.Hash("x",0.01,"y",0.01));
				}
				// The active check matters because only one of the sign-in and sign-out buttons is
				// shown at a time, and both may overlap on screen.
				if(signin.GetScreenRect().Contains(Input.mousePosition) && signin.gameObject.active)
				{
					PlayButtonSound();
					iTween.PunchScale(signin.gameObject, iTween.Hash("x",0.01,"y",0.01));

					if(!Prime31.PlayGameServices.isSignedIn())
					{
						Prime31.PlayGameServices.authenticate();
					}

					print("signin");
				}
				if(signout.GetScreenRect().Contains(Input.mousePosition) && signout.gameObject.active)
				{
					PlayButtonSound();
					iTween.PunchScale(signout.gameObject, iTween.Hash("x",0.01,"y",0.01));
					
					Prime31.PlayGameServices.signOut();
					// Removing the key makes waitAndCheckImage keep polling while the player still
					// reports as signed in.
					PlayerPrefs.DeleteKey("PGSSignedIn");
					Invoke("waitAndCheckImage",1);
				}
				if(leaderboard.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(leaderboard.gameObject, iTween.Hash("x",0.01,"y",0.01));
					 GSConfig.ShowLeaderBoard();

				}
				if(achievements.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(achievements.gameObject, iTween.Hash("x",0.01,"y",0.01));
					 GSConfig.ShowAchievements();
				}
				if(store.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(store.gameObject, iTween.Hash("x",0.01,"y",0.01));
					// Sets the static JStore.store field to 1 before the Store scene is loaded.
					JStore.store = 1;
					// Loading is delayed so the button sound and punch animation can play.
					Invoke("StorePage",0.2f);
				}
				if(moregames.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(moregames.gameObject, iTween.Hash("x",0.01,"y",0.01));
					Application.OpenURL("market://search?q=pub:Example Studio");
				}

				if(play.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(play.gameObject, iTween.Hash("x",0.01,"y",0.01));
					Invoke("NextPage",0.3f);
					print("play");
				}
				if(noads.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					// Starts a Google Play purchase of the first SKU in
					// InAppPurchaseManager.allSkus.
					GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[0]);
				}
			}
			if(settingspage)
			{
				if(soundbutton.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					// Anything other than "True", including a missing key, toggles to "True".
					if(PlayerPrefs.GetString("sound") == "True")
					{
						PlayerPrefs.SetString("sound","False");
					}
					else
					{
						PlayerPrefs.SetString("sound","True");
					}
					CheckSound();
				}
				if(settings_home.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(settings_home.gameObject, iTween.Hash("x",0.01,"y",0.01));
					settingspage = false;
					StartCoroutine("HideSettingspage");
					StartCoroutine("ShowMenuElements");
				}
				if(settings_moregames.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(settings_moregames.gameObject, iTween.Hash("x",0.01,"y",0.01));
					Application.OpenURL("market://search?q=pub:Example Studio");
				}
			}
			if(exitpage)
			{
				if(yes.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(yes.gameObject, iTween.Hash("x",0.01,"y",0.01));
					Application.Quit();
				}
				if(no.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(no.gameObject, iTween.Hash("x",0.01,"y",0.01));
					exitpage = false;
					StartCoroutine("HideExitPage");
					StartCoroutine("ShowMenuElements");
				}
			}
		}
	}

	/// <summary>
	/// Shows exactly one of the sign-in and sign-out buttons, based on the live PlayGameServices
	/// state rather than on PlayerPrefs.
	/// </summary>
	public void CheckGoogleSignin()
	{
		if(PlayGameServices.isSignedIn())
		{
			signin.gameObject.SetActive(false);
			signout.gameObject.SetActive(true);
		}
		else
		{
			signin.gameObject.SetActive(true);
			signout.gameObject.SetActive(false);
		}
	}

	

	void StorePage()
	{
		Application.LoadLevel("Store");
	}

	
	/// <summary>
	/// Slides every menu element 1.5 viewport units off screen in 0.1 s and hides the title at
	/// once. menupage is cleared after 0.5 s, which re-clears it even when a caller already did.
	/// </summary>
	IEnumerator HideMenuElements()
	{
		iTween.MoveTo(topbar.gameObject, iTween.Hash("y", 1.5f, "time", 0.1f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(skilltext.gameObject, iTween.Hash("y", 1.5f, "time", 0.1f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(totalcoins.gameObject, iTween.Hash("y", 1.5f, "time", 0.1f, "easeType", iTween.EaseType.linear));
		
		iTween.MoveTo(settingsbutton.gameObject, iTween.Hash("x", 1.5f, "time", 0.1f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(fb.gameObject, iTween.Hash("x", -1.5f, "time", 0.1f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(gplus.gameObject, iTween.Hash("x", -1.5f, "time", 0.1f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(leaderboard.gameObject, iTween.Hash("y", -1.5f, "time", 0.1f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(achievements.gameObject, iTween.Hash("y", -1.5f, "time", 0.1f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(store.gameObject, iTween.Hash("y",-1.5f, "time", 0.1f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(moregames.gameObject, iTween.Hash("y",-1.5f, "time", 0.1f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(play.gameObject, iTween.Hash("y",-1.5f, "time", 0.1f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(noads.gameObject, iTween.Hash("x", -1.5f, "time", 0.1f, "easeType", iTween.EaseType.linear));
		Title.enabled = false;
		yield return new WaitForSeconds(0.5f);
		menupage = false;
	}
	
	/// <summary>
	/// Logs the static sound field.
	/// </summary>
	void CheckSound()
	{
		print(sound);
	}
	
	IEnumerator ShowSettingspage()
	{
		iTween.MoveTo(sbg.gameObject, iTween.Hash("y", 0, "time", 0.3f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(settings_home.gameObject, iTween.Hash("y", 0.06f, "time", 0.4f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(settings_moregames.gameObject, iTween.Hash("y", 0.045f, "time", 0.6f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.6f);
		settingspage = true;
	}
	
	IEnumerator HideSettingspage()
	{
		// Near-instant moves that take the settings panel off screen. The flag is still held for
		// 0.6 s, matching the show delay.
		iTween.MoveTo(sbg.gameObject, iTween.Hash("y", 1, "time", 0.01f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(settings_home.gameObject, iTween.Hash("y", -1.5, "time", 0.01f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(settings_moregames.gameObject, iTween.Hash("y", -1.5, "time", 0.001f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.6f);
		settingspage = false;
	}

	void NextPage()
	{
		Application.LoadLevel("TrainSelection");
	}
	
	/// <summary>
	/// Plays the click through this object's AudioSource, replacing whatever clip it held.
	/// </summary>
	void PlayButtonSound()
	{
		GetComponent<AudioSource>().clip = buttonsound;
		GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Opens the Facebook feed dialog in a browser, with each parameter URL-escaped into the query
	/// string.
	/// </summary>
	void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string redirectParameter)
	{
		Application.OpenURL(FACEBOOK_URL + "?app_id=" + FACEBOOK_APP_ID + "&link=" + WWW.EscapeURL( linkParameter )
		                    + "&name=" + WWW.EscapeURL( nameParameter ) + "&caption=" + WWW.EscapeURL( captionParameter ) + "&description=" + WWW.EscapeURL( descriptionParameter ) + "&redirect_uri=" + WWW.EscapeURL( redirectParameter ));
	}
	
	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";

	/// <summary>
	/// Runs the level-complete action only when gameConfigs.mee is set.
	/// </summary>
	void ShowAd()
	{
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 2);
		}
	}
}
