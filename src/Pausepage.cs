/*
 * Pause overlay: on start it rescales its child GUITextures to the screen and then hides itself
 * until something activates it. Each of its buttons sets Time.timeScale back to 1 before going to
 * the menu scene, reloading through the loading scene, or hiding the overlay.
 */
using UnityEngine;

public class Pausepage : MonoBehaviour 
{

	public GUITexture resume;
	public GUITexture home;
	public GUITexture retry;
	
	float DivideX;
	float DivideY;
	float DivideWidth;
	float DivideHeight;
	public float ScreenWidth;	
	public float ScreenHeight;
	
	public GUITexture[] allTextures;
	
	void Start()
	{
		// Scaling must run before deactivation, because Start does not run again when the overlay
		// is shown later.
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
		gameObject.SetActive(false);
	}
	
	
	/// <summary>
	/// Scales insets from the reference resolution; for example, a reference width of 800 with an
	/// inset width of 100 gives 200 on a 1600 px screen.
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
	
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(gameObject.activeInHierarchy)
			{
				if(home.GetScreenRect().Contains(Input.mousePosition))
				{
					// Time scale is restored before loading, because a paused scale would carry
					// into the next scene.
					Time.timeScale = 1;
					Application.LoadLevel("Menu");
				}

				if(retry.GetScreenRect().Contains(Input.mousePosition))
				{
					Time.timeScale = 1;
					Application.LoadLevel("Loading");
				}

				if(resume.GetScreenRect().Contains(Input.mousePosition))
				{
					Time.timeScale = 1;
					gameObject.SetActive(false);
				}
			}
		}
	}
}
