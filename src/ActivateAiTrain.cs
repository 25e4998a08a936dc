using UnityEngine;

/// <summary>
/// Hides the assigned train when the scene starts; the tyre fields are not used here.
/// </summary>
public class ActivateAiTrain : MonoBehaviour {
	public GameObject Tyre1;
	public GameObject Tyre2;
	public GameObject Tyre3;
	public GameObject Tyre4;
	public GameObject Tyre5;
	public GameObject Tyre6;
	public GameObject Tyre7;
	public GameObject Tyre8;
	public GameObject Train;
	// Use this for initialization
	void Start () {
		Train.SetActive (false);
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	

 
}
