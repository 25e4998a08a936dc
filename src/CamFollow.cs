using UnityEngine;

/// <summary>
/// Follows the train with the offset of the current camview and shows the view button in camera-change zones.
/// </summary>
public class CamFollow : MonoBehaviour {

	public static int camview;
	public Transform Target;
	public GUITexture CamBtn;
	public float Damping = 3f;
	// Offsets relative to the target, one per view.
	public Vector3 DriveOffset = new Vector3(0f, 4f, -10f);
	public Vector3 SideOffset = new Vector3(12f, 3f, 0f);
	public Vector3 StationOffset = new Vector3(25f, 8f, 0f);
	public Vector3 CrashOffset = new Vector3(0f, 30f, -5f);
	public Vector3 FinaleOffset = new Vector3(40f, 30f, -40f);

	void Awake () {
		camview = 1;
		// A level starts outside any camera-change zone.
		PlayerPrefs.SetInt("CanChangeCam", 0);
	}

	void Update () {
		bool canChange = PlayerPrefs.GetInt("CanChangeCam") == 1;
		Color c = CamBtn.color;
		c.a = canChange ? 0.5f : 0f;
		CamBtn.color = c;
		if(canChange && Input.GetMouseButtonDown(0) && CamBtn.GetScreenRect().Contains(Input.mousePosition)){
			camview = (camview == 1) ? 2 : 1;
		}
	}

	void LateUpdate () {
		Vector3 offset = DriveOffset;
		switch(camview){
			case 2: offset = SideOffset; break;
			case 5: offset = StationOffset; break;
			case 6: offset = CrashOffset; break;
			case 7: offset = FinaleOffset; break;
		}
		Vector3 wanted = Target.position + Target.rotation * offset;
		transform.position = Vector3.Lerp(transform.position, wanted, Damping * Time.deltaTime);
		transform.LookAt(Target);
	}
}
