/*
 * Ends the level when this object touches anything tagged "Ground", by collision or by trigger,
 * storing fail reason 2 under "LevelFailCondition" and then loading the "levelFailed" scene.
 */
using UnityEngine;

public class GroundLevelFail : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision){
		foreach(ContactPoint contact in collision.contacts){
			if(collision.gameObject.tag == "Ground"){
				Debug.Log ("LevelFail");
				PlayerPrefs.SetInt("LevelFailCondition", 2);
				Application.LoadLevel("levelFailed");
				
				
			}
					
		}
	}
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Ground"){
				PlayerPrefs.SetInt("LevelFailCondition", 2);
				Application.LoadLevel("levelFailed");
				}
	}
}
