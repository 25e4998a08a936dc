using UnityEngine;

/// <summary>
/// Loading scene script: loads the scene of the chosen level.
/// </summary>
public class LevelSelection1 : MonoBehaviour {

	public static int level;

	void Start () {
		Application.LoadLevel("Level" + level);
	}
}
