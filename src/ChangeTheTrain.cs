/*
 * Applies the player's train choice once when the scene starts. Start copies
 * TrainSelection.trainno into the "SelectedTrainNumber" preference, reads it back, and shows only
 * the matching one of eight train objects. A value outside 1 to 8 matches no branch, so every
 * train keeps the active state it had in the scene.
 */
using UnityEngine;

public class ChangeTheTrain : MonoBehaviour
{
	/// <summary>
	/// The eight candidate trains, indexed 1 to 8 by the stored number. Every branch touches all
	/// eight, so each must be assigned for any selection to apply without an exception.
	/// </summary>
	public GameObject Train1;
	public GameObject Train2;
	public GameObject Train3;
	public GameObject Train4;
	public GameObject Train5;
	public GameObject Train6;
	public GameObject Train7;
	public GameObject Train8;

	void Start()
	{
		// Both logs run before the overwrite below, so the second shows the value kept from an
		// earlier save, prefixed with "t".
		Debug.Log(TrainSelection.trainno);
		Debug.Log("t" + PlayerPrefs.GetInt("SelectedTrainNumber"));
		// The static selection replaces whatever was stored before, so the checks below always see
		// TrainSelection.trainno, not an older saved choice.
		PlayerPrefs.SetInt("SelectedTrainNumber", TrainSelection.trainno);
		// These are separate ifs rather than else-ifs, but only one can match because they all
		// test the same single integer. For example, a stored 3 runs only the third block, which
		// activates Train3 and disables the other seven.
		if(PlayerPrefs.GetInt("SelectedTrainNumber")==1)
         {
			
			Train1.gameObject.SetActive(true);
			Train2.gameObject.SetActive(false);
			Train3.gameObject.SetActive(false);
			Train4.gameObject.SetActive(false);
			Train5.gameObject.SetActive(false);
			Train6.gameObject.SetActive(false);
			Train7.gameObject.SetActive(false);
			Train8.gameObject.SetActive(false);
		 }
		if (PlayerPrefs.GetInt("SelectedTrainNumber") == 2)
		{

			Train1.gameObject.SetActive(false);
			Train2.gameObject.SetActive(true);
			Train3.gameObject.SetActive(false);
			Train4.gameObject.SetActive(false);
			Train5.gameObject.SetActive(false);
			Train6.gameObject.SetActive(false);
			Train7.gameObject.SetActive(false);
			Train8.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("SelectedTrainNumber") == 3)
		{

			Train1.gameObject.SetActive(false);
			Train2.gameObject.SetActive(false);
			Train3.gameObject.SetActive(true);
			Train4.gameObject.SetActive(false);
			Train5.gameObject.SetActive(false);
			Train6.gameObject.SetActive(false);
			Train7.gameObject.SetActive(false);
			Train8.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("SelectedTrainNumber") == 4)
		{

			Train1.gameObject.SetActive(false);
			Train2.gameObject.SetActive(false);
			Train3.gameObject.SetActive(false);
			Train4.gameObject.SetActive(true);
			Train5.gameObject.SetActive(false);
			Train6.gameObject.SetActive(false);
			Train7.gameObject.SetActive(false);
			Train8.gameObject.SetActive(false);
		}

		if (PlayerPrefs.GetInt("SelectedTrainNumber") == 5)
		{
			Debug.Log("train5");

			Train1.gameObject.SetActive(false);
			Train2.gameObject.SetActive(false);
			Train3.gameObject.SetActive(false);
			Train4.gameObject.SetActive(false);
			Train5.gameObject.SetActive(true);
			Train6.gameObject.SetActive(false);
			Train7.gameObject.SetActive(false);
			Train8.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("SelectedTrainNumber") == 6)
		{

			Train1.gameObject.SetActive(false);
			Train2.gameObject.SetActive(false);
			Train3.gameObject.SetActive(false);
			Train4.gameObject.SetActive(false);
			Train5.gameObject.SetActive(false);
			Train6.gameObject.SetActive(true);
			Train7.gameObject.SetActive(false);
			Train8.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("SelectedTrainNumber") == 7)
		{

			Train1.gameObject.SetActive(false);
			Train2.gameObject.SetActive(false);
			Train3.gameObject.SetActive(false);
			Train4.gameObject.SetActive(false);
			Train5.gameObject.SetActive(false);
			Train6.gameObject.SetActive(false);
			Train7.gameObject.SetActive(true);
			Train8.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("SelectedTrainNumber") == 8)
		{

			Train1.gameObject.SetActive(false);
			Train2.gameObject.SetActive(false);
			Train3.gameObject.SetActive(false);
			Train4.gameObject.SetActive(false);
			Train5.gameObject.SetActive(false);
			Train6.gameObject.SetActive(false);
			Train7.gameObject.SetActive(false);
			Train8.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Empty, so the choice is applied only in Start and later changes to the selection have no
	/// effect in this scene.
	/// </summary>
	void Update()
	{
		
	}
}
