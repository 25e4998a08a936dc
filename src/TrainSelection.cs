/*
 * Drives a selection screen for eight trains, keeping the chosen index in the static trainno so it
 * survives scene loads. Start scales the GUI and shows the saved coins and a skill figure. Then
 * CheckTrainNo and CheckLocks refresh the picture, arrows, cost and buy button, and Extra switches
 * the camera to follow mode. Arrow clicks change trainno and repeat that refresh along with the
 * Trainforwarding animations. The buy button either spends saved coins or opens the store, and
 * play loads level selection only for an unlocked train.
 */
using UnityEngine;
using System.Collections;

public class TrainSelection : MonoBehaviour {
	public AudioClip buttonsound;
	public GUITexture unlockalltrains;
	public GUITexture avail;
	public GUITexture play;
	public GUITexture Skip;
	public bool Skipping;
	public GUITexture cost;
	public Texture[] traincosts;
	public GameObject[] Trains;
	public GUITexture buy;
	public int[] buyprices;
	public GameObject cam;
	/// <summary>
	/// A 1-based index (1 to 8) of the selected train; array lookups use trainno - 1.
	/// </summary>
	public static int trainno;
	public GUITexture Trainimage;
	public Texture[] trainimg;
	public GameObject[] points;
	public GUITexture left;
	public GUITexture right;
	public GUIText skilltext;
	public GUIText totalcoins;

	private float DivideX;
	private float DivideY;
	private float DivideWidth;
	private float DivideHeight;
	
	public float ScreenWidth;
	public float ScreenHeight;
	
	public GUITexture[] allTextures;
	public GameObject Rotator;
	public int tcoins;
	// Use this for initialization
	void Start () {
				
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution ();
		
		skilltext.GetComponent<GUIText>().fontSize = (int)(Screen.width *0.030f);
		totalcoins.GetComponent<GUIText>().fontSize = (int)(Screen.width *0.030f);
		totalcoins.GetComponent<GUIText>().text = PlayerPrefs.GetInt("TotalMoney").ToString();
		tcoins = PlayerPrefs.GetInt("TotalMoney");
		// Raises zero or negative values, including the default before any selection, to the first
		// train.
		if(trainno <= 1)
		{
			trainno = 1;
		}
		
		CheckTrainNo();
		CheckLocks();
	
	
		// Maps the saved count of unlocked levels to a skill figure, one step per two levels: 0 or
		// 1 gives "0", 5 gives "2" and 8 or 9 gives "4". A count of 10 or more leaves the label
		// text as it is set in the scene.
		int r = PlayerPrefs.GetInt("unlockLevels");
		
		if(r < 2)
		{skilltext.text = "0";}
		if(r >= 2 && r < 4)
		{skilltext.text = "1";}
		if(r >= 4 && r < 6)
		{skilltext.text = "2";}
		if(r >= 6 && r < 8)
		{skilltext.text = "3";}
		if(r >= 8 && r < 10)
		{skilltext.text = "4";}
		
		
		Extra ();
		
		
	}
	
	/// <summary>
	/// Runs its body only while Skipping is false, and sets Skipping first. It hands the camera
	/// from its Animator to SmoothFollow, starts the rotator, moves this object to the origin and
	/// plays the selected train's forward animation.
	/// </summary>
	void Extra()
	{
		
		if(!Skipping)
		{
			Skipping = true;
			cam.GetComponent<Animator>().enabled = false;
			cam.GetComponent<SmoothFollow>().enabled= true;
			Rotator.GetComponent<Animator>().SetInteger("Rotate",1);
			transform.position = new Vector3(0,0,0);
			Trainforwarding();
		}
	}
	
	/// <summary>
	/// Train 1 is always treated as owned, and train N counts as owned when PlayerPrefs "trainN" is
	/// 1. An owned train shows traincosts[0], hides buy and fades play to full alpha. A locked
	/// train shows its own cost texture, shows buy and dims play to 0.3. Update tests for
	/// traincosts[0] to decide whether play works.
	/// </summary>
	void CheckLocks()
	{
		if(trainno == 1){
			iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",1));
			buy.gameObject.SetActive(false);
			cost.GetComponent<GUITexture>().texture = traincosts[0];
		} if(trainno == 2){
			if(PlayerPrefs.GetInt("train2") == 1){
			iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",1));
				buy.gameObject.SetActive(false);
				cost.GetComponent<GUITexture>().texture = traincosts[0];
			}
			else{
				cost.GetComponent<GUITexture>().texture = traincosts[trainno -1 ];
				buy.gameObject.SetActive(true);
				iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",0.3));
			}
		}
		if(trainno == 3){
			if(PlayerPrefs.GetInt("train3") == 1){
				iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",1));
				buy.gameObject.SetActive(false);
				cost.GetComponent<GUITexture>().texture = traincosts[0];
			}
			else{
				cost.GetComponent<GUITexture>().texture = traincosts[trainno -1];
				buy.gameObject.SetActive(true);
				iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",0.3));
			}
		}
		if (trainno == 4){
			if(PlayerPrefs.GetInt("train4") == 1){
				iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",1));
				buy.gameObject.SetActive(false);
				cost.GetComponent<GUITexture>().texture = traincosts[0];
			}
			else{
				cost.GetComponent<GUITexture>().texture = traincosts[trainno -1];
				buy.gameObject.SetActive(true);
				iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",0.3));
			}
		}
		if (trainno == 5){
			if(PlayerPrefs.GetInt("train5") == 1){
				iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",1));
				buy.gameObject.SetActive(false);
				cost.GetComponent<GUITexture>().texture = traincosts[0];
			}
			else{
				cost.GetComponent<GUITexture>().texture = traincosts[trainno -1];
				buy.gameObject.SetActive(true);
				iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",0.3));
			}
		}
		if (trainno == 6){
			if(PlayerPrefs.GetInt("train6") == 1){
				iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",1));
				buy.gameObject.SetActive(false);
				cost.GetComponent<GUITexture>().texture = traincosts[0];
			}
			else{
				cost.GetComponent<GUITexture>().texture = traincosts[trainno -1];
				buy.gameObject.SetActive(true);
				iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",0.3));
			}
		}
		if (trainno == 7){
			if(PlayerPrefs.GetInt("train7") == 1){
				iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",1));
				buy.gameObject.SetActive(false);
				cost.GetComponent<GUITexture>().texture = traincosts[0];
			}
			else{
				cost.GetComponent<GUITexture>().texture = traincosts[trainno -1];
				buy.gameObject.SetActive(true);
				iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",0.3));
			}
		}
		if (trainno == 8){
			if(PlayerPrefs.GetInt("train8") == 1){
				iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",1));
				buy.gameObject.SetActive(false);
				cost.GetComponent<GUITexture>().texture = traincosts[0];
			}
			else{
				cost.GetComponent<GUITexture>().texture = traincosts[trainno -1];
				buy.gameObject.SetActive(true);
				iTween.FadeTo(play.gameObject,iTween.Hash ("alpha",0.3));
			}
		}
	}
	/// <summary>
	/// Rotates from startrot to endrot over about one second: i grows by each frame's delta time
	/// until it reaches 1, and the coroutine yields once per frame.
	/// </summary>
	IEnumerator MoveObject( Transform thisTransform, Vector3 startPos, Vector3 endPos, float time, Quaternion startrot, Quaternion endrot)
	{
	float i = 0.0f;
		while (i < 1.0f)
		{
		i += Time.deltaTime;
		thisTransform.rotation = Quaternion.Lerp(startrot, endrot, i);
		yield return null;
		}
	}
	void SetUIResolution()
	{
		foreach(GUITexture tex in allTextures)
		{
			// For example, a reference height of 480 and an inset y of 120 give a DivideY of 4, so
			// on a screen 960 pixels high y becomes 240.
			DivideX = ScreenWidth / tex.pixelInset.x;
			DivideY = ScreenHeight / tex.pixelInset.y;
			DivideWidth = ScreenWidth / tex.pixelInset.width;
			DivideHeight = ScreenHeight / tex.pixelInset.height;
			tex.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY,Screen.width / DivideWidth, Screen.height / DivideHeight);
		}
		
		
	}
	/// <summary>
	/// Left is hidden at train 1 and right at train 8, and both are shown in between. Stepping from
	/// 2 to 1 therefore changes only the left arrow.
	/// </summary>
	void CheckTrainNo()
	{
		Trainimage.GetComponent<GUITexture>().texture = trainimg[trainno -1];
		if(trainno == 1)
		{ 
			left.gameObject.SetActive(false);
		}
		if(trainno == 8)
		{
			right.gameObject.SetActive(false);
		}
		if(trainno > 1 && trainno < 8)
		{
			left.gameObject.SetActive(true);
			right.gameObject.SetActive(true);
		}
	}
	void PreviousPage()
	{
		Application.LoadLevel("Menu");	
	}
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Invoke("PreviousPage",.3f);
		}
		if(Input.GetMouseButtonDown(0))
		{
			if(unlockalltrains.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[7]);
				
				
			}
			if(left.GetScreenRect().Contains(Input.mousePosition))
			{
				iTween.PunchScale(left.gameObject,iTween.Hash("x",0.01,"y",0.01));
				if(trainno > 1)
				{
					PlayButtonSound();
					trainno --;
					CheckTrainNo();
					CheckLocks();
					Trainforwarding();
					// Sets "Back" to 1 on steps to the left and to 0 on steps to the right.
					Rotator.GetComponent<Animator>().SetInteger("Back",1);
				}
				
			}
			if(right.GetScreenRect().Contains(Input.mousePosition))
			{
				iTween.PunchScale(right.gameObject,iTween.Hash("x",0.01,"y",0.01));
				if(trainno < 8)
				{
					PlayButtonSound();
					trainno ++;
					CheckTrainNo();
					CheckLocks();
					Trainforwarding();
					Rotator.GetComponent<Animator>().SetInteger("Back",0);
				}
				
			}
			// Requiring the object to be active means clicks in its area don't count while the
			// button is hidden for an owned train.
			if(buy.GetScreenRect().Contains(Input.mousePosition) && buy.gameObject.active)
			{
				iTween.PunchScale(buy.gameObject,iTween.Hash("x",0.01,"y",0.01));
				string buytrain = "train"+ trainno;
				// When coins are short, this sets JStore.store to 2 so that leaving the store
				// returns here. When coins are enough, for example 500 coins against a price of
				// 300, 200 coins are saved, the train flag is stored and CheckLocks unlocks play.
				if(tcoins < buyprices[trainno -1])
				{
					PlayButtonSound();
					JStore.store = 2;
					Application.LoadLevel("Store");
				}
				if(tcoins >= buyprices[trainno -1])
				{
					PlayButtonSound();
					tcoins = tcoins - buyprices[trainno -1];
					PlayerPrefs.SetInt("TotalMoney",tcoins);
					PlayerPrefs.SetInt(buytrain,1);
					CheckLocks();
					totalcoins.GetComponent<GUIText>().text = PlayerPrefs.GetInt("TotalMoney").ToString();
	
				}
				
			}
			if(Skip.GetScreenRect().Contains(Input.mousePosition))
			{
				Extra ();
			}
			if(play.GetScreenRect().Contains(Input.mousePosition) && cost.GetComponent<GUITexture>().texture == traincosts[0])
			{
				PlayButtonSound();
				iTween.PunchScale(play.gameObject,iTween.Hash("x",0.01,"y",0.01));
				print (trainno);
				Application.LoadLevel("LevelSelection");	
			}
		}
	}
	void PlayButtonSound()
	{
		GetComponent<AudioSource>().clip = buttonsound;
		GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// First sets "forward" to 2 on every other train, then sets the selected train to 1 and the
	/// rotator's "Rotate" to trainno. For example, trainno 3 drives Trains[2] and Rotate 3.
	/// </summary>
	void Trainforwarding()
	{
		print (trainno);
		for(int i = 0; i< Trains.Length ; i++)
		{
				if(i != trainno-1)
				{
					Trains[i].GetComponent<Animator>().SetInteger("forward" , 2);
				}
				
		}
		for(int i = 0; i< Trains.Length ; i++)
		{
				if(i == trainno-1)
				{
					Trains[i].GetComponent<Animator>().SetInteger("forward" , 1);
					Rotator.GetComponent<Animator>().SetInteger("Rotate",trainno);
				}
				
		}
	}
}
