/*
 * Shows a red or green signal according to the integer PlayerPrefs key "SignalSetNew", which
 * Update polls every frame. Value 0 hides both signals, 1 shows red, and 2 shows green and swaps
 * the active track objects. Start sizes both GUI textures to the screen and activates the AI track
 * and the level-fail object. When green first appears, a five-second timer resets the key to 0.
 * TempBoolForGreenSignal stops that timer from being queued again until it fires.
 */
using UnityEngine;

public class SignalScript1 : MonoBehaviour
{
 		public GUITexture  RedSignal;
		public GUITexture  GreenSignal;

		public GameObject RedSignalObj;
		public GameObject GreenSignalObj;
	
	
     	public bool TempBoolForGreenSignal;

	private float buildTexPageWidth = 1280f;
		private float buildTexPageHeight = 800f;

	public GameObject AiTrack;
	public GameObject OURTrack;
	
	public GameObject LevelFailSignal;


	void Start () {
				
		// Looks the textures up by scene object name, replacing any inspector assignment; a
		// missing object throws here.
		RedSignal = GameObject.Find("RedSignal1").gameObject.GetComponent<GUITexture>();
		GreenSignal = GameObject.Find("GreenSignal1").gameObject.GetComponent<GUITexture>();
		
		GuiTextureSizer (RedSignal, 72f, 172f);
		GuiTextureSizer (GreenSignal, 72f, 172f);

// Arms the one-shot timer in Update's green branch.
TempBoolForGreenSignal=true;
		
if (Application.loadedLevelName != "Level9")  			
		
		{
}


					AiTrack.gameObject.SetActive(true);
					OURTrack.gameObject.SetActive(false);
					
					LevelFailSignal.gameObject.SetActive(true);		
	}
	
	void Update () {


	// The key is read every frame; any value other than 0, 1 or 2 leaves the current display
	// unchanged.
	if (PlayerPrefs.GetInt("SignalSetNew") == 0)
		{


		Debug.Log("1");
			RedSignal.enabled = false;
			GreenSignal.enabled = false;
			RedSignalObj.gameObject.SetActive(false);
			GreenSignalObj.gameObject.SetActive(false);
		}
		
		if (PlayerPrefs.GetInt("SignalSetNew") == 1)
		{

		Debug.Log("2");
			RedSignal.enabled = true;
			GreenSignal.enabled = false;
			RedSignalObj.gameObject.SetActive(true);
			GreenSignalObj.gameObject.SetActive(false);
		}



		if (PlayerPrefs.GetInt("SignalSetNew") == 2)
		{

		Debug.Log("3");
			RedSignal.enabled = false;
			GreenSignal.enabled = true;
			RedSignalObj.gameObject.SetActive(false);
			GreenSignalObj.gameObject.SetActive(true);
			
			
			
			
					if (Application.loadedLevelName != "Level9")  			
					
					{
}
					
					

					AiTrack.gameObject.SetActive(false);
					OURTrack.gameObject.SetActive(true);
					
					LevelFailSignal.gameObject.SetActive(false);
	
	// Without this guard Invoke would be queued every frame while the key stays 2;
	// MakeSignalsFalse sets the flag back.
	if (TempBoolForGreenSignal)
						{
						
						Invoke ("MakeSignalsFalse",5);
						TempBoolForGreenSignal=false;	
						}
				
		}




	
	}
	
	void MakeSignalsFalse ()
	{
			RedSignal.enabled = false;
			GreenSignal.enabled = false;
			RedSignalObj.gameObject.SetActive(false);
			GreenSignalObj.gameObject.SetActive(false);
		
		// Writing 0 sends the next Update into the hide branch; the track and fail objects keep
		// their green-state activation.
		PlayerPrefs.SetInt("SignalSetNew",0);
		
	
		TempBoolForGreenSignal = true;		
	}
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) 
		{

		// Scales a size laid out for 1280x800 to the current screen, e.g. 72x172 on 1920x1080
		// gives 108x232.2 pixels.
		guitextureName.pixelInset = new Rect(0f,0f, Screen.width * (textureWidth / buildTexPageWidth),Screen.height * (textureHeight / buildTexPageHeight));


		}	
	
}
