/*
 * While the control is held, maps the pointer's vertical viewport position into a clamped range
 * and moves the Accel handle there. The result is published in static fields that any script can
 * read. Mouse down and up toggle IsHold, and Start resets MovedValue to the 0.06 baseline.
 */
using UnityEngine;

public class TrainMoveController : MonoBehaviour {

	public GUITexture AccelBg;
	public GUITexture Accel;

	public bool IsHold = false;
	public static float MovedValue;

	public static float DiffValue;

	public static float StartValue;

	public float yval;

	public float LimitValue;


	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;

		public Vector3 Mousepoint;


    void Start () {
			
					IsHold = false;
          
          GuiTextureSizer (AccelBg, 100f, 248f);
		GuiTextureSizer (Accel, 124f, 44f);
      
      
		StartValue = 0.06f;

		MovedValue = StartValue;	
          
    }


	void Update() {
	
	Debug.Log(MovedValue * 250f);
	
	if (IsHold ==true)
	{
	
	Vector3 location = Camera.main.ScreenToViewportPoint(Input.mousePosition);


	float Tempy = location.y;

	
	// Clamping to 0.06–0.29 keeps DiffValue between 0 and 0.23; e.g. a pointer at 0.5 gives
	// MovedValue 0.29 and DiffValue 0.23.
	Tempy= Mathf.Clamp(Tempy,0.06f,0.29f);
	
	Accel.transform.position = new Vector3 (Accel.transform.position.x,Tempy,2f);

	MovedValue =Tempy;
   
   DiffValue = MovedValue-StartValue;
	}

}

void OnMouseDown ()
	{
	IsHold = true;
	}
	
	
	void OnMouseUp ()
	{
	IsHold = false;
	}
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) 
		{

		guitextureName.pixelInset = new Rect(0f,0f, Screen.width * (textureWidth / buildTexPageWidth),Screen.height * (textureHeight / buildTexPageHeight));


		}
}
