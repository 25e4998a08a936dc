/*
 * Turns mouse or touch input on a slider knob and two buttons into the PlayerPrefs flags
 * "CanMoveLeft" and "CanMoveRight". Holding a button sets its flag and clears the other one.
 * Releasing the mouse clears both flags. Dragging the knob clamps it to viewport x 0.04 to 0.22
 * and sets a flag near either end when "CanLeft" or "CanRight" is 1. After release, the knob eases
 * back toward the position recorded half a second after Start.
 */
using UnityEngine;

public class TrainLeftRightCntrl : MonoBehaviour
{
	float Xval;
	GUITexture Controller;
	GUITexture ControllerBg;
	GUITexture ControllerBg1;
	public GUITexture LeftBtn;
	public GUITexture RightBtn;
	float buildTexPageWidth = 1280f;
	float buildTexPageHeight = 800f;

	Vector3 Startpos;
	bool ishold;
	bool Reposition;
	Vector3 Mousepoint;

	void Start ()
	{
		Controller=GameObject.Find ("Controller").GetComponent<GUITexture> ();
		ControllerBg=GameObject.Find ("Controller1").GetComponent<GUITexture> ();
		ControllerBg1=GameObject.Find ("Controller2").GetComponent<GUITexture> ();

		// Until this runs, Reposition stays false and Update does not pull a released knob
		// anywhere.
		Invoke ("Getposition", 0.5f);

		Input.multiTouchEnabled = true;

		GuiTextureSizer (Controller, 49, 49);
		GuiTextureSizer (ControllerBg, 300, 66);
		GuiTextureSizer (ControllerBg1, 300, 66);
		GuiTextureSizer (LeftBtn, 88, 88);
		GuiTextureSizer (RightBtn, 88, 88);

	}

	void Getposition ()
	{
		Startpos = Controller.transform.position;
		Reposition = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A drag must start inside the knob, but it continues after the pointer leaves the knob,
		// until the mouse button is released.
		if (Controller.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			ishold = true;
		}
		if (Input.GetMouseButtonUp (0)) {
			PlayerPrefs.SetInt("CanMoveLeft",0);
			PlayerPrefs.SetInt("CanMoveRight",0);
			ishold = false;

		}
		if (RightBtn.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButton (0)) {
		
				print ("RightClicked");
				
					
				PlayerPrefs.SetInt ("CanMoveRight", 1);	
				PlayerPrefs.SetInt ("CanMoveLeft", 0);
				RightBtn.transform.localScale = new Vector3 (.01f, .01f, 1);
		}
				else{
				RightBtn.transform.localScale = new Vector3 (0, 0, 1);
				}
		
				// This check runs after the right button, so if the pointer is over both, the left
				// flag wins for that frame.
				if (LeftBtn.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButton (0)) {
			print ("LeftClicked");
			
					
						PlayerPrefs.SetInt ("CanMoveLeft", 1);	
						PlayerPrefs.SetInt ("CanMoveRight", 0);
						LeftBtn.transform.localScale = new Vector3 (.01f, .01f, 1);
				}
		else{
						LeftBtn.transform.localScale = new Vector3 (0, 0, 1);
				}
		
		
		if (ishold) {
			// GUITexture transforms use viewport units. Example: a pointer at 5% of screen width
			// stays 0.05, which is below 0.08, so the left flag is set if CanLeft is 1.
			float val=Mathf.Clamp(Camera.main.ScreenToViewportPoint(Input.mousePosition).x,.04f,0.22f);  
			Controller.transform.position = new Vector3 (val, Controller.transform.position.y, 1);
			// The drag only sets flags. Clearing them is left to mouse release or to a press on
			// the opposite button.
			if (val < .08f && PlayerPrefs.GetInt ("CanLeft") == 1) {
							PlayerPrefs.SetInt ("CanMoveLeft", 1);	
			}

			if (val > .15f && PlayerPrefs.GetInt ("CanRight") == 1) {
					print ("RightClicked");
						PlayerPrefs.SetInt ("CanMoveRight", 1);
				}
		} else if (Reposition == true) {
			// At 60 fps the factor is about 0.083, so the knob covers roughly 8% of the remaining
			// distance each frame.
			Controller.transform.position = Vector3.Lerp (Controller.transform.position, Startpos, 5 * Time.deltaTime);
		}
	
	}
	void OnMouseDown ()
	{
		print ("aaaa");
	}
	void OnMouseUp ()
	{
	}

	void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new Rect (0.0f, 0.0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}
   
	
	
}
