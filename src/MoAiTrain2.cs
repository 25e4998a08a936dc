using UnityEngine;

/// <summary>
/// Holds the AI train that this trigger activates; has no behaviour of its own.
/// </summary>
public class MoAiTrain2 : MonoBehaviour {
	public GameObject ThisTrainObj;
}
