using UnityEngine;

/// <summary>
/// Publishes the player's signed train speed in km/h, read from the spin of the driven wheel.
/// </summary>
public class Checking : MonoBehaviour {

	public static int MappedSpeed;
	public Rigidbody Wheel;
	// km/h per radian per second of wheel spin.
	public float SpeedFactor = 2.5f;

	void Update () {
		// MoveTrain spins the wheel around x, so reverse gives a negative speed.
		MappedSpeed = Mathf.RoundToInt(Wheel.angularVelocity.x * SpeedFactor);
	}
}
