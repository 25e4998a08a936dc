/*
 * Builds the level-failed screen. The reason comes from the PlayerPrefs key LevelFailCondition and
 * a random index picks one of up to three messages. Awake resets the time scale and schedules
 * ShowAd. Start then sizes the background, rescales every child GUITexture from the
 * ScreenWidth/ScreenHeight design size to the real screen, starts the button tweens and fills in
 * the heading and message. Each frame, Update checks for clicks on the retry, home and third
 * button, which load a scene or open a store search. Escape loads TrainSelection after half a
 * second.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
public class LevelFailed : MonoBehaviour {

	public string[] crashtexts ;
	public string[] timeuptexts ;
	public string[] wrongtexts ;
	public string[] maintext ;
	public GUIText failtextmain;

	public GUITexture[] failedimages;
	public GUIText failtext;
	public GUITexture bg;

	public GUITexture retryBtn, homeBtn, mgBtn;
    public Vector3 retryPos, homePos, mgPos;

	float DivideX, DivideY, DivideWidth, DivideHeight;
	public float ScreenWidth, ScreenHeight;
	public GUITexture[] allTextures;
	public int RanDomNumber;
	public int no=1;
    // Use this for initialization
    void Awake()
    {
        // Invoke delays run on scaled time, so resetting the scale to 1 lets ShowAd fire after 0.3
        // s even if the previous scene left time paused.
        Time.timeScale = 1;
        Invoke("ShowAd", 0.3f);
    }
	void Start () {
        // The integer overload excludes the upper bound, so the index is 0, 1 or 2, one for each
        // message branch below.
        RanDomNumber = UnityEngine.Random.Range(0, 3);
		Debug.Log (RanDomNumber);
		
		bg.pixelInset = new Rect(0,0, Screen.width, Screen.height);
		// Must run before SetUIResolution, which rescales every texture in this list.
		allTextures = this.transform.GetComponentsInChildren<GUITexture> ();
		SetUIResolution();
		UiTween ();
		// Integer division: a 1280-pixel-wide screen gives size 85.
		failtextmain.fontSize = Screen.width / 15;
		// Values 1 to 4 each set a heading and message; any other value leaves both texts as they
		// were in the scene.
		if(PlayerPrefs.GetInt("LevelFailCondition")==1){
			failtext.fontSize = Screen.width / 45;
				failtextmain.text = "WRONG STATION";
				failtextmain.transform.position = new Vector3 (0.5f, 0.53f, 4f);
			if (RanDomNumber==0){
				failtext.text = "Focus hard to reach your correct destination!";
				failtext.transform.position = new Vector3 (0.5f, 0.377f, 4f);
			}
			if (RanDomNumber==1){
				failtext.text = "Oops! You're at wrong station.";
				failtext.transform.position = new Vector3 (0.5f, 0.377f, 4f);
				
			}
			if(RanDomNumber==2){
				// In each branch the longest message gets width/50 instead of width/45, e.g. 25
				// instead of 28 on a 1280-pixel screen.
				failtext.fontSize = Screen.width / 50;
				failtext.text = "Choose the correct way to reach your accurate destination!";
				failtext.transform.position = new Vector3 (0.5f, 0.377f, 4f);
			}
			
		}
		if(PlayerPrefs.GetInt("LevelFailCondition")==2){
			failtext.fontSize = Screen.width / 45;
				failtextmain.text = "CRASH";
				failtextmain.transform.position = new Vector3 (0.5f, 0.53f, 4f);
			if (RanDomNumber==0){
				failtext.text = "15 passengers injured, Drive safe!";
				failtext.transform.position = new Vector3 (0.5f, 0.377f, 4f);
			}
			if (RanDomNumber==1){
				failtext.text = "18 passengers injured, Drive Carefully!";
				failtext.transform.position = new Vector3 (0.5f, 0.377f, 4f);
				
			}
			if(RanDomNumber==2){
				failtext.fontSize = Screen.width / 50;
				failtext.text = "Sloppy driving may cause human life & money. Drive safe!";
				failtext.transform.position = new Vector3 (0.5f, 0.377f, 4f);
			}
			
		}
		if(PlayerPrefs.GetInt("LevelFailCondition")==3){
			failtext.fontSize = Screen.width / 45;
				failtextmain.text = "TIME-UP";
				failtextmain.transform.position = new Vector3 (0.5f, 0.53f, 4f);
			if (RanDomNumber==0){
				failtext.text = "You ran out of time, Reach within time!";
				failtext.transform.position = new Vector3 (0.5f, 0.377f, 4f);
			}
			if (RanDomNumber==1){
				failtext.text = "Rise up and reach your destination before time-up!";
				failtext.transform.position = new Vector3 (0.5f, 0.377f, 4f);
				
			}
			if(RanDomNumber==2){
				failtext.fontSize = Screen.width / 50;
				failtext.text = "Accelerate and reach faster to avoid charges.";
				failtext.transform.position = new Vector3 (0.5f, 0.377f, 4f);
			}
			
		}
		// Condition 4 ignores the random index. Its font size is assigned twice, and the later
		// width/50 wins.
		if(PlayerPrefs.GetInt("LevelFailCondition")==4){
			failtext.fontSize = Screen.width / 45;
			failtextmain.text = "Level Fail";
			failtextmain.transform.position = new Vector3 (0.5f, 0.53f, 4f);
				failtext.fontSize = Screen.width / 50;
				failtext.text = "Keep an eye on train speed,Maintain Minimun XP";
				failtext.transform.position = new Vector3 (0.5f, 0.377f, 4f);
			
			
		}
		
		
		
      



    



	}
	void ShowAd()
    {
        // The runActions call and hiding the buttons happen only when gameConfigs.mee is set.
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 2);
            PlusButtonsAPIExample.mee.HideButtons();
        }
    }

	void UiTween(){
		iTween.FadeTo(retryBtn.gameObject, iTween.Hash("alpha", 1, "delay", 0.8f));
        // Only y targets are passed, so x stays as placed. Home slides in over 0.3 s, the third
        // button starts as home finishes, and retry fades in after 0.8 s.
        iTween.MoveTo(homeBtn.gameObject, iTween.Hash("y", homePos.y, "time", 0.3, "easetype", "easeOutExpo"));
        iTween.MoveTo(mgBtn.gameObject, iTween.Hash("y", mgPos.y, "time", 0.5, "delay", 0.3, "easetype", "easeOutExpo"));
    }
	void NextPage(){
		Application.LoadLevel("TrainSelection");
		MonoBehaviour.print("Next Page");		
	}
	
	// Update is called once per frame
	void Update () {
		MouseClicked(Input.mousePosition);

		// Each Escape press queues its own delayed NextPage call.
		if (Input.GetKeyDown(KeyCode.Escape))
        {
            Invoke("NextPage", 0.5f);
		}
		
	}

	 void MouseClicked(Vector3 pos){
        // GetMouseButtonDown is true only in the frame the button goes down, so holding over a
        // button does not repeat the scene load.
        if (retryBtn.GetScreenRect().Contains(pos) && Input.GetMouseButtonDown(0)){
			Application.LoadLevel("Loading");
		}
        if (homeBtn.GetScreenRect().Contains(pos) && Input.GetMouseButtonDown(0)){
			Application.LoadLevel("Menu");
		}
        if (mgBtn.GetScreenRect().Contains(pos) && Input.GetMouseButtonDown(0)){
			Application.OpenURL("market://search?q=pub:Sample Studio");
		}
	}

	 void SetUIResolution(){
		foreach(GUITexture tempTexture in allTextures){
			// Each inset is mapped by its ratio to the design size. With ScreenWidth 1280, inset x
			// 640 and a 1920-pixel screen, DivideX is 2 and the new x is 960. An inset of 0 gives
			// an infinite divisor and stays 0.
			DivideX = ScreenWidth / tempTexture.pixelInset.x;
			DivideY = ScreenHeight / tempTexture.pixelInset.y;
			
			DivideWidth = ScreenWidth / tempTexture.pixelInset.width;
			DivideHeight = ScreenHeight / tempTexture.pixelInset.height;
			
			tempTexture.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY, Screen.width / DivideWidth, Screen.height / DivideHeight);
		}
	}


	


	
}
