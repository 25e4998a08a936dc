using UnityEngine;

/// <summary>
/// Vertical speed slider with brake and direction buttons. Publishes the speed through the static
/// TrainSpeedValue, which other scripts read.
/// </summary>
public class vSliderRam :  MonoBehaviour 
{
		
	public GUITexture SliderBG;				// Drag The BackGround Bar For The Slider
	public GUITexture SliderThumb;			// Drag The The Thumb For The Slider
	public GUITexture BrakeBtn;
	public GUITexture FrontAndBack; 
	public static float TrainSpeedValue=0;
	private Vector2 ThumbPos;
	private float minY,maxY;
	private bool canMove;			
	// Usefull When Assigning Minmum and Maximum slider pos

	public bool forword=true;		// Whether The Train Moves Forward Or Backward

	public GUIText min,max,output;

	// Now Limit The Slider value Both minimum and Maximum;
	// And At Last the Output Value Come to It.

	public float minLimit;	
	public float maxLimit;	
	public float outputValue;
	int touchid;

	public bool ZoomSlidebgClicking=false;
	public GUITexture ZoomSliderTempBg;
	public static bool isBraking=false;
	public GUIText OutPutValueText;

	public Texture frwd;
	public Texture Back;
	public bool CanBrakeSound=false;
	Rect BounderyRect = new Rect();
	// Use this for initialization
	void  Start ()
	{
		CanBrakeSound=true;
		forword=true;
		frwd = Resources.Load("forward button") as Texture;
		Back = Resources.Load("Backward button") as Texture;
		// Top speed depends on the chosen train. Trains 4 and 5 share 80, and 7 and 8 share 100.
		// Any other number keeps the maxLimit set in the Inspector.
		if(PlayerPrefs.GetInt("SelectedTrainNumber")==1)
		{
			maxLimit=50;
		}
		if(PlayerPrefs.GetInt("SelectedTrainNumber")==2)
		{
			maxLimit=60;
		}
		if(PlayerPrefs.GetInt("SelectedTrainNumber")==3)
		{
			maxLimit=70;
		}
		if(PlayerPrefs.GetInt("SelectedTrainNumber")==4)
		{
			maxLimit=80;
		}
		if(PlayerPrefs.GetInt("SelectedTrainNumber")==5)
		{
			maxLimit=80;
		}
		if(PlayerPrefs.GetInt("SelectedTrainNumber")==6)
		{
			maxLimit=90;
		}
		if(PlayerPrefs.GetInt("SelectedTrainNumber")==7)
		{
			maxLimit=100;
		}
		if(PlayerPrefs.GetInt("SelectedTrainNumber")==8)
		{
			maxLimit=100;
		}
		// Either We Can Assign It In Inspector Or We Can Define It Here

		ZoomSlidebgClicking=false;
		if(GameObject.Find("SliderValue"))
		{
			GameObject.Find("SliderValue").GetComponent<GUIText>().text=string.Empty;
		}
		// Sizes are given for a 1280x800 layout and scaled to the real screen. On 1920x1080 the
		// bar is 153 by 483 pixels.
		SliderBG.pixelInset=new Rect(0,0,Screen.width*102/1280,Screen.height*358/800);

		ZoomSliderTempBg.pixelInset=new Rect(0,0,Screen.width*102/1280,Screen.height*358/800);

		SliderThumb.pixelInset=new Rect(0,0,Screen.width*140/1280,Screen.height*88/800);

		BrakeBtn.pixelInset=new Rect(0,0,Screen.width*88/1280,Screen.height*88/800);

		FrontAndBack.pixelInset=new Rect(0,0,Screen.width*88/1280,Screen.height*88/800);

		BounderyRect = SliderBG.GetScreenRect();

		// minY and maxY are normalized 0..1 screen heights, which is the same unit GUITexture
		// positions use.
		minY=( SliderBG.GetScreenRect().yMin)/Screen.height;

		// Subtracting the thumb's height keeps its top edge inside the bar at full speed.
		maxY=(SliderBG.GetScreenRect().yMax)/Screen.height - ( SliderThumb.GetScreenRect().yMax -SliderThumb.GetScreenRect().yMin)/Screen.height;
		Debug.Log(minY);


		// We Also Can Assign The Value Of The Output Thus The Slider Value Will Get Pointed Accordingly.
		outputValue = minLimit;
	}
	void CanBrakeSound1()
	{
		CanBrakeSound=true;
	}
	// Update is called once per frame
	void Update ()
	{
		// Calulate The Slider Value According To The Mouse / Touch
		// Here (maxY - minY) is the Root Part as we Know for the proportion We need to Divide it with (maxLimit - minLimit)];
		if(forword)
		{
			FrontAndBack.texture=frwd;
		}
		if(!forword)
		{
			FrontAndBack.texture=Back;
		}
		print(TrainSpeedValue);
		// The speed published here is last frame's value, because this frame's input is handled
		// further down.
		TrainSpeedValue=outputValue;
		// The direction toggle is only shown while the mapped speed is between -5 and 5, which
		// means near standstill.
		if(Checking.MappedSpeed >-5&&Checking.MappedSpeed <5)
		{
			FrontAndBack.gameObject.SetActive(true);
		}else{
			FrontAndBack.gameObject.SetActive(false);
		}
		if(Input.GetMouseButtonDown(0))
		{
			if(BrakeBtn.GetScreenRect().Contains(Input.mousePosition))
			{
				if(CanBrakeSound)
				{
					CanBrakeSound=false;
					AudioSource.PlayClipAtPoint(Resources.Load("BRAKE") as AudioClip,Camera.main.transform.position);
					// Blocks the brake sound from playing again for 6 seconds, however often the
					// button is pressed.
					Invoke("CanBrakeSound1",6f);
				}
			}
		}
		if(Input.GetMouseButton(0))
		{
			if(BrakeBtn.GetScreenRect().Contains(Input.mousePosition))
			{
				// Holding brake eases the thumb toward minY. Time.deltaTime*5 closes about 5
				// percent of the gap per frame at 60 fps, so the speed decays smoothly instead of
				// dropping to zero.
				SliderThumb.transform.position=Vector3.Lerp(SliderThumb.transform.position,new Vector3(SliderThumb.transform.position.x,minY,25),Time.deltaTime*5);
				isBraking=true;
				outputValue = minLimit + (SliderThumb.transform.position.y - minY) / (maxY - minY) * (maxLimit - minLimit);
				if(!forword)
				{
					outputValue =-( minLimit + ((SliderThumb.transform.position.y - minY)/2) / (maxY - minY) * (maxLimit - minLimit));
				}
			}
		}
		if(Input.GetMouseButtonDown(0))
		{
			if(FrontAndBack.GetScreenRect().Contains(Input.mousePosition))
			{
				FrontAndBack.transform.localScale=new Vector3(.01f,.01f,1);
				// The speed is checked again because the button can be tapped in the same frame it
				// hides.
				if(Checking.MappedSpeed >-5&&Checking.MappedSpeed <5)
				{
					if(forword)
					{
						forword=false;
					}else{
						forword=true;
					}
				}
			}
		}
		// Any release ends dragging and braking, even when another finger is still down.
		if(Input.GetMouseButtonUp(0))
		{
			canMove = false;
			isBraking=false;
			FrontAndBack.transform.localScale=new Vector3(0,0,1);
		}
		if(Input.touchCount>0)
		{
			if(Input.touchCount >0)
			{	
				for(int i = 0; i < Input.touchCount; i++)
				{			
					Rect rect =SliderThumb.GetScreenRect();
					if(rect.Contains(Input.GetTouch(i).position)) 
					{
						canMove = true ;
						// touchid is the finger's id, which stays the same while other fingers
						// lift; a finger on the bar cannot take over a drag.
						touchid=Input.GetTouch(i).fingerId;
					}
					Rect rect2 =ZoomSliderTempBg.GetScreenRect();
					if(rect2.Contains(Input.GetTouch(i).position)&&!canMove) 
					{ 	
						touchid=Input.GetTouch(i).fingerId;
					}
					if(canMove&&Input.GetTouch(i).fingerId==touchid)
					{
						// The touch position is normalized to match minY and maxY.
						moveThumb(new Vector2(Input.GetTouch(i).position.x/Screen.width, Input.GetTouch(i).position.y/Screen.height));
						if(Input.GetTouch(i).phase == TouchPhase.Ended)
						{
							// Making Stays Where They are On PhaseEnded
							canMove = false;
						}
					}
				}

			}
		}

	}
	
	
	/// <summary>
	/// Moves the thumb and value label to the touch height and recomputes the speed. With limits
	/// 0..80 and the thumb halfway up, the output is 40.
	/// </summary>
	void moveThumb(Vector2 TouchPos){
		
		// With The Clamp Function , We Can Limit The Slider Minimum on the Minimum position(minY) and Maximum on the Maximum Position(MaxY)
		// We Multiplied The 0.046 To Adjust The Output Position.
		SliderThumb.transform.position=new Vector3(SliderThumb.transform.position.x,Mathf.Clamp(TouchPos.y,minY,maxY),25);
		// The label sits about 0.04 screen heights above the thumb.
		OutPutValueText.transform.position=new Vector3(OutPutValueText.transform.position.x,Mathf.Clamp(TouchPos.y+0.046f,minY+0.042f,maxY+0.042f),25);


		// With The Value outputValue = minLimit + (SliderThumb.transform.position.y - minY) / (maxY - minY) * (maxLimit - minLimit);
		// a)We are Calculating The Value Between The Visible Range.
		// b)We Neglect the minLimit For the Invisibal Range
		if(forword)
		{
			outputValue = minLimit + (SliderThumb.transform.position.y - minY) / (maxY - minY) * (maxLimit - minLimit);
		}
		if(!forword)
		{
			// In reverse the thumb's height above minY is halved before mapping and the result
			// negated, so reverse runs at up to half the forward speed.
			outputValue =-( minLimit + ((SliderThumb.transform.position.y - minY)/2) / (maxY - minY) * (maxLimit - minLimit));
		}
	}
}
