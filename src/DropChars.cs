using UnityEngine;

/// <summary>
/// Dropped passengers at a station; StartMove makes them walk off along their forward axis.
/// </summary>
public class DropChars : MonoBehaviour {

	public float WalkSpeed = 1.5f;
	private bool moving;

	public void StartMove () {
		print("Passengers walk off");
		moving = true;
	}

	void Update () {
		if(moving){
			transform.Translate(Vector3.forward * WalkSpeed * Time.deltaTime);
		}
	}
}
