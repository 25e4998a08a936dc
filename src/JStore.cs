/*
 * Runs a store screen built from GUITextures. On start it rescales every child texture from the
 * reference ScreenWidth by ScreenHeight layout to the real screen and fills the price labels from
 * saved strings. Each left click is tested against every button separately. The buy buttons start
 * Google Play purchases, while home or Escape returns to the scene chosen by the static store
 * value.
 */
using UnityEngine;

public class JStore : MonoBehaviour {
	public GUITexture home;
	public GUITexture moregames;
	public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;
	public GUITexture btn4;
	public GUITexture btn5;
	public GUIText[] BuyPrices;
	private float DivideX;
	private float DivideY;
	private float DivideWidth;
	private float DivideHeight;
	
	public float ScreenWidth;
	public float ScreenHeight;
	
	public GUITexture[] allTextures;
	
	public AudioClip buttonsound;
	void PlayButtonSound()
	{
		GetComponent<AudioSource>().clip = buttonsound;
		GetComponent<AudioSource>().Play();
	}
	 void Start () {

		
		
		// Must be filled before SetUIResolution, which iterates over this array.
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution ();
		
		for(int i = 0 ; i < BuyPrices.Length ; i++)
		{
			BuyPrices[i].fontSize = (int)(Screen.width *0.016f);
			// Label i shows the string saved under allSkus[i], or "BUY" when nothing is stored
			// there.
			BuyPrices[i].text =  PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i],"BUY");
		}
	}
	
	void SetUIResolution()
	{
		foreach(GUITexture tex in allTextures)
		{
			// Each inset value becomes a fraction of the reference size and is then applied to the
			// real screen. For example, a ScreenWidth of 800 and an inset x of 200 give a DivideX
			// of 4, so on a screen 1600 pixels wide x becomes 400.
			DivideX = ScreenWidth / tex.pixelInset.x;
			DivideY = ScreenHeight / tex.pixelInset.y;
			DivideWidth = ScreenWidth / tex.pixelInset.width;
			DivideHeight = ScreenHeight / tex.pixelInset.height;
			tex.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY,Screen.width / DivideWidth, Screen.height / DivideHeight);
		}
	}
	
	/// <summary>
	/// Static, so another scene can set it before loading this one: 1 returns to "Menu" and 2
	/// returns to "TrainSelection". With any other value, ShowBeforeLevel loads nothing.
	/// </summary>
	public static int store =1;
	void ShowBeforeLevel()
	{
			if(store == 1)
			{
				
				Application.LoadLevel("Menu");	
			}
			if (store== 2)
			{
				Application.LoadLevel("TrainSelection");
			}
	}
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// The scene changes after the delay, so the button sound and punch tween begin first.
			Invoke("ShowBeforeLevel",0.5f);
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			
			
			if(home.GetScreenRect().Contains(Input.mousePosition))
			{	
				PlayButtonSound();
				iTween.PunchScale(home.gameObject,iTween.Hash("x",0.01,"y",0.01));
				store =1;
				Invoke("ShowBeforeLevel",0.3f);
			}

			if(moregames.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();
				iTween.PunchScale(moregames.gameObject,iTween.Hash("x",0.01,"y",0.01));
				Application.OpenURL("market://search?q=pub:Example Studio");
			}

			
			
			if(btn1.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();
				iTween.PunchScale(btn1.gameObject,iTween.Hash("x",0.01,"y",0.01));
				// Buttons btn1 to btn5 buy allSkus[1] to allSkus[5] in turn.
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[1]);
				
			
				
				
			}
			if(btn2.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();
				iTween.PunchScale(btn2.gameObject,iTween.Hash("x",0.01,"y",0.01));
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[2]);
				
				
			}
			if(btn3.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();
				iTween.PunchScale(btn3.gameObject,iTween.Hash("x",0.01,"y",0.01));
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[3]);
				
				
			}
			if(btn4.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();
				iTween.PunchScale(btn4.gameObject,iTween.Hash("x",0.01,"y",0.01));
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[4]);
				
				
			}
			if(btn5.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();
				iTween.PunchScale(btn5.gameObject,iTween.Hash("x",0.01,"y",0.01));
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[5]);
				
				
			}
		}
		
	
	
	}
}
