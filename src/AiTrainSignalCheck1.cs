using UnityEngine;

/// <summary>
/// Same as AiTrainSignalCheck but it writes the separate key SignalSetNew, and reacts only to the
/// level-fail crossing.
/// </summary>
public class AiTrainSignalCheck1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name=="SignalCrossingLevelfail")
		{
			Debug.Log("MakeSiganlfalse");
			PlayerPrefs.SetInt("SignalSetNew",2);
		}
	}
}
