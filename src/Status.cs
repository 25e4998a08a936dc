using UnityEngine;

public class Status : MonoBehaviour {
	public bool Active;


	// Use this for initialization
	void Start () {
		// Start always sets this to true, whatever was set in the Inspector.
		Active=true;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
