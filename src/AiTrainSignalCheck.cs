using UnityEngine;

/// <summary>
/// Placed on an AI train. Crossing a signal trigger marks that signal as failed in PlayerPrefs.
/// </summary>
public class AiTrainSignalCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name=="SignalCrossingLevelfail"||col.gameObject.name=="SignalTrigger1")
		{
			Debug.Log("MakeSiganlfalse");
			// A stored value of 2 marks the signal as failed.
			PlayerPrefs.SetInt("SignalSet",2);
		}
	}
}
