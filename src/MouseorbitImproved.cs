using UnityEngine;

/// <summary>
/// Orbits the camera around target while the left mouse button is dragged.
/// </summary>
public class MouseorbitImproved : MonoBehaviour {

	public Transform target;
	public float distance = 10f;
	// Degrees per pixel of mouse movement.
	public float xSpeed = 0.25f;
	public float ySpeed = 0.25f;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;

	private float x;
	private float y;
	private Vector3 lastMouse;

	void Start () {
		x = transform.eulerAngles.y;
		y = transform.eulerAngles.x;
		lastMouse = Input.mousePosition;
	}

	void LateUpdate () {
		Vector3 mouse = Input.mousePosition;
		Vector3 delta = mouse - lastMouse;
		lastMouse = mouse;
		if(target == null || !Input.GetMouseButton(0)){
			return;
		}
		x += delta.x * xSpeed;
		y = Mathf.Clamp(y - delta.y * ySpeed, yMinLimit, yMaxLimit);
		Quaternion rotation = Quaternion.Euler(y, x, 0f);
		transform.rotation = rotation;
		transform.position = rotation * new Vector3(0f, 0f, -distance) + target.position;
	}
}
