using UnityEngine;

/// <summary>
/// Holds the chosen mode and weather for the level scripts to read.
/// </summary>
public class weatherConditionSet : MonoBehaviour {
	public static int Modenumber;
	public static int Weathernumber;
}
