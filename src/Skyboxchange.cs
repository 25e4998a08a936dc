using UnityEngine;

public class Skyboxchange : MonoBehaviour {
	public GameObject Lighting;
	// Use this for initialization
	void Start () {
		// GameObject.Find matches the exact name and returns null if no active object has it.
		Lighting=GameObject.Find("Directional light1");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
