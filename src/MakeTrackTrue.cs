using UnityEngine;

/// <summary>
/// Holds the old and new track pieces of a switch trigger; has no behaviour of its own.
/// </summary>
public class MakeTrackTrue : MonoBehaviour {
	public GameObject OldTrackLeft;
	public GameObject NewTrackLeft;
}
