using UnityEngine;

/// <summary>
/// Holds a reference to a train; has no behaviour of its own.
/// </summary>
public class ActivateDummyAi : MonoBehaviour {
	
	public GameObject ThisTrain; 
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	

}
