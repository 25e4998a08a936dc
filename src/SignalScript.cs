/*
 * Shows a red or green signal according to the PlayerPrefs integer "SignalSet", which Update reads
 * every frame: 0 hides both signals, 1 shows red, and 2 shows green, switches from AiTrack to
 * OURTrack and hides LevelFailSignal. On green, one delayed call five seconds later hides both
 * signals and sets the key back to 0. State 0 does not restore the track objects. Start finds the
 * two GUITextures by name and sizes them from a 1280x800 reference layout.
 */
using UnityEngine;

public class SignalScript : MonoBehaviour
{
	public GUITexture RedSignal;
	public GUITexture GreenSignal;
	public GameObject RedSignalObj;
	public GameObject GreenSignalObj;
	public bool TempBoolForGreenSignal;

	/// <summary>
	/// Reference resolution that GuiTextureSizer divides by to scale pixel sizes to the current
	/// screen.
	/// </summary>
	float buildTexPageWidth = 1280f;
	float buildTexPageHeight = 800f;


	public GameObject AiTrack;
	public GameObject OURTrack;
	public GameObject LevelFailSignal;


	void Start ()
	{
		RedSignal=GameObject.Find ("RedSignal").gameObject.GetComponent<GUITexture> ();
		GreenSignal=GameObject.Find ("GreenSignal").gameObject.GetComponent<GUITexture> ();
	
		GuiTextureSizer (RedSignal, 107, 174);
		GuiTextureSizer (GreenSignal, 107, 174);

		TempBoolForGreenSignal = true;
		AiTrack.gameObject.SetActive (true);
		OURTrack.gameObject.SetActive (false);
		LevelFailSignal.gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (PlayerPrefs.GetInt ("SignalSet") == 0) {
			RedSignal.enabled=false;
			GreenSignal.enabled=false;
			RedSignalObj.gameObject.SetActive(false);
			GreenSignalObj.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("SignalSet") == 1) {
				print ("2");
				RedSignal.enabled = true;
				GreenSignal.enabled = false;
			RedSignalObj.gameObject.SetActive(true);
			GreenSignalObj.gameObject.SetActive(false);
				
		}
		if (PlayerPrefs.GetInt ("SignalSet") == 2) {
				print ("3");
				RedSignal.enabled = false;
				GreenSignal.enabled = true;
			RedSignalObj.gameObject.SetActive(false);
			GreenSignalObj.gameObject.SetActive(true);
			AiTrack.gameObject.SetActive (false);
			OURTrack.gameObject.SetActive (true);
			LevelFailSignal.gameObject.SetActive (false);
				// The flag limits this to one pending Invoke, because Update runs every frame
				// while SignalSet stays 2.
				if (TempBoolForGreenSignal) {
					Invoke ("MakeSignalsFalse", 5);
					TempBoolForGreenSignal = false;
				}
		

		} 

		
	}
	void MakeSignalsFalse()
	{
		RedSignal.enabled = false;
		GreenSignal.enabled = false;
		RedSignalObj.gameObject.SetActive(false);
		GreenSignalObj.gameObject.SetActive(false);
		// Setting the key to 0 stops Update from showing green again, and clearing the flag below
		// lets a later green schedule a new hide.
		PlayerPrefs.SetInt ("SignalSet", 0);
		TempBoolForGreenSignal = true;
	}
	void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		// Example: on a 1920x1080 screen, 107x174 becomes 1920*107/1280 = 160.5 wide and
		// 1080*174/800 = 234.9 high.
		guitextureName.pixelInset = new Rect (0.0f, 0.0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}
}
