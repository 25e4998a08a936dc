/*
 * Wraps Play Game Services calls from the Prime31 plugin (achievements, leaderboard and saved-game
 * snapshots) in static methods, and keeps a per-object collection-count array in PlayerPrefsX.
 * Start loads that array if it was saved before; otherwise it saves the default. Each Show method
 * opens its screen directly when the player is signed in. If not, it sets a matching
 * GameConfigs2015 flag and starts authentication instead.
 */
using UnityEngine;
using System;
using Prime31;

public class GSConfig : MonoBehaviour
{
	//Leaders ------
	public static string LeaderBoardID="YOUR_LEADERBOARD_ID";
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1"; 
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2"; 
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3"; 
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4"; 
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5"; 
	
	public static string[] Ach_all = new string[0];
	public static bool isSignG = false;
	private	static GSConfig instance;

	/// <summary>
	/// Defaults to 18 zeros. After Start it holds whatever length was stored under
	/// "objCollectedCount".
	/// </summary>
	public static int[] objCollectList = new int[18];
	public static int[] UnlockAchievementLevel={5,10,20,40,50,75,90,101,125,150};
	public static int[] UnlockAchievementPowerups={50,75,50,5,75};
	public static int[] UnlockAchievementUseBoosters={1,3,4,1,4};
	
	void Awake ()
	{
		instance = this;
	}
    // Use this for initialization
	void Start ()
	{

		Debug.Log("------- GSCOnfig start::"+objCollectList.Length);
		print("------- GSCOnfig start 11::"+objCollectList.Length);
		// An empty stored array counts as "no data", so the 18-zero default is written. Later runs
		// then take the load branch.
		if(PlayerPrefsX.GetIntArray("objCollectedCount").Length >0){
			Debug.Log("--GSConfig already have data");
			objCollectList = PlayerPrefsX.GetIntArray("objCollectedCount");
		}
		else{
			Debug.Log("--GSConfig don't have data");
			PlayerPrefsX.SetIntArray("objCollectedCount",objCollectList);
		}
		print("------- GSCOnfig start 22::"+objCollectList.Length);

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnDisable()
	{
	}

	
	/// <summary>
	/// isSignG records only the outcome of the latest sign-in attempt that reaches these handlers.
	/// </summary>
	void authenticationSucceededEvent(string param)
	{
		isSignG=true;
	}
	void HandleAuthenticationFailedEvent(string param)
	{
		Debug.Log("Sign in failed GPG");
		isSignG=false;
	}
#region ACH
	/// <summary>
	/// Runs only when gameConfigs.ForMobile is true. The checks are independent, not else-if, so
	/// "unlockLevels" = 12 unlocks ACH_1 through ACH_3 on every call, including ones already
	/// earned.
	/// </summary>
	public static void CheckAchievments()
	{
		if(gameConfigs.ForMobile)
		{
			if(PlayerPrefs.GetInt("unlockLevels")>=4)
			{
				PlayGameServices.unlockAchievement(ACH_1,true);	
				Debug.Log("Ach1");			
			}
			if(PlayerPrefs.GetInt("unlockLevels")>=7)
			{
				PlayGameServices.unlockAchievement(ACH_2,true);
				Debug.Log("Ach2");
			}
			if(PlayerPrefs.GetInt("unlockLevels")>=12)
			{
				PlayGameServices.unlockAchievement(ACH_3,true);
				Debug.Log("Ach3");
			}
			if(PlayerPrefs.GetInt("unlockLevels")>=16)
			{
				PlayGameServices.unlockAchievement(ACH_4,true);
				Debug.Log("Ach4");
			}
			if(PlayerPrefs.GetInt("unlockLevels")>=20)
			{
				PlayGameServices.unlockAchievement(ACH_5,true);
				Debug.Log("Ach5");
			}
		}
	}


	public static void ShowAchievements()
	{
		if(PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowAchievementsOnSignIn=false;
			PlayGameServices.showAchievements();
		}
		else
		{
			// The flag is true only when the screen could not be shown yet and authentication was
			// started. The leaderboard and saved-games methods follow the same pattern.
			GameConfigs2015.ShowAchievementsOnSignIn=true;
			PlayGameServices.authenticate();
		}
	}
	#endregion
	#region LeaderBoard
	public static void ShowLeaderBoard()
	{
		if(PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn=false;
			PlayGameServices.showLeaderboard(LeaderBoardID);
		}
		else
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn=true;
			PlayGameServices.authenticate();
		}
	}
	#endregion
	public static void checkResqueAndBlockersAchievements()
	{
	}
	#region SavedGames
	public static void ShowSavedGames()
	{
		if(PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowSavedGamessOnSignIn=false;
			PlayGameServices.showSnapshotList(5, "Saved Game Progress..", false, false);
			// Loads the same key that SaveMyDataSavedGames writes.
			PlayGameServices.loadSnapshot("trainsimSavedKey"); 
		}
		else
		{
			GameConfigs2015.ShowSavedGamessOnSignIn=true;
			PlayGameServices.authenticate();
		}
	}
	public static void SaveMyDataSavedGames()
	{
		// Each value falls back to 1 if unset. Best distance 350, 1200 coins and 4 gems give
		// "350_1200_4", stored as UTF-8 bytes. The description repeats the same numbers in
		// readable form. On a conflict, the most recently modified snapshot wins.
		String gameState = PlayerPrefs.GetInt("bestDistance",1).ToString() + "_" + PlayerPrefs.GetInt("totalCoins",1).ToString()+ "_" + PlayerPrefs.GetInt("totalGems",1).ToString();
		byte[] gData = System.Text.Encoding.UTF8.GetBytes(gameState);
		PlayGameServices.saveSnapshot("trainsimSavedKey", true, gData, PlayerPrefs.GetInt("bestDistance",1).ToString() + " Best Distance, " + PlayerPrefs.GetInt("totalCoins",1).ToString()+ " Coins, " + PlayerPrefs.GetInt("totalGems",1).ToString()+ " Total Gems", GPGSnapshotConflictPolicy.MostRecentlyModified);
	}
	#endregion
}
