using UnityEngine;

/// <summary>
/// Flags for what the game services show after sign-in.
/// </summary>
public class GameConfigs2015 : MonoBehaviour {
	public static bool ShowAchievementsOnSignIn;
	public static bool ShowLeaderBoardsOnSignIn;
	public static bool ShowSavedGamessOnSignIn;
}
