using UnityEngine;

/// <summary>
/// Holds a brake limit value for other scripts; has no behaviour of its own.
/// </summary>
public class BrakeScript : MonoBehaviour {
	public int BrakeLimitValue;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
