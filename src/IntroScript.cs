/*
 * Sets up an intro sequence that moves this object along Z and then hands control to the train.
 * Start spawns rain and snow effects as children, shows one based on the static weather setting,
 * and sets sky exposure and light intensity from the static mode setting. While a Z movement flag
 * is set, Update moves the object and schedules a black overlay to fade in. MakeBlackImageTrue
 * then schedules MakeBlackImageFalse, which fades the overlay out, deactivates this object and
 * enables the train engine script and camera following. A collision with Body_Main01 triggers that
 * handover at once.
 */
using UnityEngine;
using UnityEngine.UI;

  public class IntroScript : MonoBehaviour {

	public bool MovingXPlus;
	public bool MovingXMinus;
	public bool MovingZPlus;
	public bool MovingZMinus;

	public GUITexture BlackImage;
	public GUITexture CamBtn;

	/// <summary>
	/// One-shot latch, set in Start and cleared by the first Z move, so the fade is scheduled once
	/// even if both Z flags are set.
	/// </summary>
	public bool TempBool; 
	
	public GameObject Camera1;
	public GameObject Camera2;
	public GameObject Buttons;

	public GameObject Rain1;
	public GameObject Snow1;
	
	/// <summary>
	/// Reference resolution; GuiTextureSizer scales sizes by their ratio to these values.
	/// </summary>
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;
	
	  void Start(){
		  
		transform.GetChild(0).tag = "Untagged";
		// Both effects are spawned and parented with zeroed local placement so they follow this
		// object, then hidden until the weather value picks one.
		Rain1 = (GameObject)Instantiate(Resources.Load("Rain"), transform.position, transform.rotation);
		Rain1.transform.parent = transform;
		Snow1 = (GameObject)Instantiate(Resources.Load("Snow"), transform.position, transform.rotation);
		Snow1.transform.parent = transform;
		Snow1.transform.localPosition = new Vector3(0f, 0f, 0f);
		Snow1.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		Rain1.transform.localPosition = new Vector3(0f, 0f, 0f);
		Rain1.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		Rain1.SetActive(false);
		Snow1.SetActive(false);

		    // Weathernumber 1 shows rain and 2 shows snow; any other value shows neither.
		    if (weatherConditionSet.Weathernumber == 1)
		    {
		    Rain1.SetActive(true);
		    }
		    if (weatherConditionSet.Weathernumber == 2)
		    {
		    Snow1.SetActive(true);
		    }
		    // Modenumber 1 dims the scene (exposure 0.1, light 0.1), 0 gives exposure 0.6 and
		    // light 0.5, and other values change nothing.
		    if (weatherConditionSet.Modenumber == 1)
		    {
		    RenderSettings.skybox.SetFloat ("_Exposure", 0.1f);
		    GameObject.Find ("Directional Light").GetComponent<Light> ().intensity = 0.1f;
		    }
		    if (weatherConditionSet.Modenumber == 0)
		    {
		    RenderSettings.skybox.SetFloat("_Exposure", 0.6f);
		    GameObject.Find("Directional Light").GetComponent<Light>().intensity = 0.5f;
		    }
		  
		// Passing the reference size gives a ratio of 1, so the overlay fills the screen, e.g.
		// 1920x1080 on a 1920x1080 display.
		GuiTextureSizer(BlackImage, buildTexPageWidth, buildTexPageHeight);
		
		TempBool = true;

		BlackImage.enabled = false;
		// Camera following and the buttons stay off until MakeBlackImageFalse hands control over;
		// CamBtn gets zero alpha, so it is invisible.
		Camera1.gameObject.GetComponent<CamFollow>().enabled = false;
		Buttons.gameObject.SetActive(false);
		CamBtn.color = new Vector4(0.5f, 0.5f, 0.5f, 0f);
	}

	void Update(){
	
	  if(MovingZMinus){
		 // The target is re-placed 1.5 units away every frame, so the object moves at a steady 3.5
		 // units per second, about 0.058 per frame at 60 fps.
		 transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, transform.position.y, transform.position.z-1.5f), Time.deltaTime * 3.5f);
		  if(TempBool){
	          Invoke("MakeBlackImageTrue",2f);
		      TempBool = false;
		  }
	  }

	  if(MovingZPlus){
	     transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, transform.position.y, transform.position.z+1.5f), Time.deltaTime * 3.5f);
		 if(TempBool){
	         Invoke("MakeBlackImageTrue",2f);
		     TempBool = false;
		 }
	  }
	 }
	
	/// <summary>
	/// Fades the overlay to 0.7 alpha over 2 seconds and schedules the handover for when that fade
	/// ends.
	/// </summary>
	void MakeBlackImageTrue(){
	    BlackImage.enabled = true;
   	    iTween.FadeTo(BlackImage.gameObject, iTween.Hash("alpha", 0.7f, "time" , 2, "easeType", iTween.EaseType.easeInQuart));
        Invoke("MakeBlackImageFalse",2f);
	}
	
	void MakeBlackImageFalse(){
        iTween.FadeTo(BlackImage.gameObject, iTween.Hash("alpha", 0, "time" , 2f, "easeType", iTween.EaseType.easeOutQuart));
		// Deactivating this object stops its Update, so movement ends here; GameObject.Find
		// returns null if that path is absent.
		gameObject.SetActive(false);
        GameObject trainEngines = GameObject.Find("Trainnew/Body_Main01/Trainengines");
        trainEngines.GetComponent<ChangeTheTrain>().enabled = true;
        Camera1.gameObject.GetComponent<CamFollow>().enabled = true; 
  	}
	
  void OnCollisionEnter(Collision coll){
  print(coll.gameObject.name);
  if(coll.gameObject.name =="Body_Main01"){
       // Turning off the collider keeps later contacts from repeating the handover.
       gameObject.GetComponent<BoxCollider>().enabled = false;
       Invoke("MakeBlackImageFalse", 0f);
  }
  }
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) {
		guitextureName.pixelInset = new Rect(0, 0, Screen.width*(textureWidth/buildTexPageWidth), Screen.height*(textureHeight/buildTexPageHeight));
	}
}
