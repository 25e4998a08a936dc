using UnityEngine;

/// <summary>
/// Moves the dummy AI train along its own z axis while enabled.
/// </summary>
public class MoveAiTrain : MonoBehaviour {

	public float Speed = 10f;

	void Update () {
		transform.Translate(0f, 0f, Speed * Time.deltaTime);
	}
}
