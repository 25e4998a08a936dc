/*
 * While the left button is held, moves cam sideways in its own space by 0.01 units for each pixel
 * the pointer moved since the last frame, so a 50-pixel drag gives 0.5. Both moving and the shared
 * static isEnabled must be true.
 */
using UnityEngine;

public class leveltest : MonoBehaviour {
	public bool moving = true;
	bool onpress;
	float xdiff;
	float initx;
	Vector3 camdif;
	private Vector3 initposi;
	private Vector3 diff;
	bool isMoving;
	float offset = 1;
	Vector3 speed = new Vector3(0,1,0);
	int no =1;
	public GameObject cam;
	public static bool isEnabled = true;
	public static leveltest instance;
	
	void Awake () 
	{
  	instance = this;
	}
	
	void Update () {
		if(moving&&isEnabled){
		
		if(Input.GetMouseButtonDown(0))
		{
			onpress = true;
			initx = Input.mousePosition.x;
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			onpress = false;
		}
		
		
		
		
			if(onpress)
			{
					xdiff = Input.mousePosition.x - initx;
					initx = Input.mousePosition.x;
					offset = xdiff * 0.01f;
					
			}
			else
			{offset = 0;}
		cam.transform.Translate(offset,0,0);
		}
	}
}
