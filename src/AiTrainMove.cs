using UnityEngine;

/// <summary>
/// Spins the body around its local x axis every physics step by SpeedOfTrain; TrainCanMove is not checked.
/// </summary>
public class AiTrainMove : MonoBehaviour {
	public bool TrainCanMove;
	public int SpeedOfTrain;
	// Use this for initialization
	void Start () {
		// Raises the spin cap so the strong torque can reach high speed.
		GetComponent<Rigidbody>().maxAngularVelocity = 50f;
		
		// Layer 8 ignores the default layer but still collides with itself.
		Physics.IgnoreLayerCollision(0, 8, true);
		Physics.IgnoreLayerCollision(8, 8, false);
	}
	
	// FixedUpdate is called once per physics step
	void FixedUpdate () {
	
			GetComponent<Rigidbody>().AddRelativeTorque(SpeedOfTrain,0,0);

	
	
	}
}
