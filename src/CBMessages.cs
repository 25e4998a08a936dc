using UnityEngine;

public class CBMessages : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	/// <summary>
	/// Left empty so callers can invoke it without an ad provider attached.
	/// </summary>
	public void showInterstitial()
	{
	}
}
