// Stand-ins for the ad framework (gameConfigs, PlusButtonsAPIExample) and the
// Facebook share helper (FBMainMenu). No ad manager is placed in any scene, so gameConfigs.mee and
// PlusButtonsAPIExample.mee stay null unless something sets them; sharing only prints a line.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;

	public static int MENU_page = 1, INGAME_page = 2, LEVELCOMPLETE_page = 3;
	public static string NoAdsDone = "NoAdsDone";
	public static bool ForMobile = true;

	public void runActions(int page, int count)
	{
		Debug.Log("ads: actions asked for page " + page + ", count " + count);
	}
}

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	public void HideButtons()
	{
		Debug.Log("ads: hide plus buttons");
	}
}

public class FBMainMenu
{
	public static readonly FBMainMenu Instance = new FBMainMenu();

	public void ShareLevelCompleteNormal()
	{
		Debug.Log("facebook: share asked (level complete)");
	}
}
