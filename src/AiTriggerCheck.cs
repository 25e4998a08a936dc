using UnityEngine;

public class AiTriggerCheck : MonoBehaviour {
	public GameObject AiTrain;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Hides AiTrain when this trigger meets an object named exactly "DestroyThis".
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name == "DestroyThis")
		{
			AiTrain.gameObject.SetActive(false);
		}
	}
}
