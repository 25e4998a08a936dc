/*
 * On start, passes the saved unlockLevels count to the train Animator's Unlock integer and turns
 * the Earth object to a fixed orientation for that count. Escape loads the TrainSelection scene. A
 * count of 1, or any value outside 2 to 21, leaves the Earth rotation as set in the scene.
 */
using UnityEngine;

public class screenset : MonoBehaviour
{
    public GameObject train;
    public GameObject Earth;
    // Use this for initialization
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save sends Unlock 0.
        train.GetComponent<Animator>().SetInteger("Unlock", PlayerPrefs.GetInt("unlockLevels"));
        print(train.GetComponent<Animator>().GetInteger("Unlock"));

        // Each case sets absolute Euler angles in degrees, for example 2 gives (346, 120, 25).
        // Values near 360 act as small negative tilts, so 346 equals -14.
        switch (PlayerPrefs.GetInt("unlockLevels"))
        {
            case 1:
                // Level 1 keeps the scene's own Earth rotation and only logs.
                print("same");
                break;

            case 2:
                Earth.transform.eulerAngles = new Vector3(346,120,25);
                break;

            case 3:
                Earth.transform.eulerAngles = new Vector3(348, 129, 20);
                break;
            case 4:
                Earth.transform.eulerAngles = new Vector3(351,123,18);
                break;
            case 5:
                Earth.transform.eulerAngles = new Vector3(354, 111, 11);
                break;
            case 6:
                Earth.transform.eulerAngles = new Vector3(351, 108, 11);
                break;

            case 7:
                Earth.transform.eulerAngles = new Vector3(354, 105,4);
                break;
                
            case 8:
                Earth.transform.eulerAngles = new Vector3(358, 100, 355);
                break;

            case 9:
                Earth.transform.eulerAngles = new Vector3(358,94,354);
                break;
            case 10:
                Earth.transform.eulerAngles = new Vector3(3,95, 342);
               break;
            case 11:
                Earth.transform.eulerAngles = new Vector3(23,148,318);
                break;
            case 12:
                Earth.transform.eulerAngles = new Vector3(38,156,319);
                break;
            case 13:
                Earth.transform.eulerAngles = new Vector3(40,164,320);
                break;
            // Counts 14 and 15 share one orientation, as do 16 and 17, and 19 and 20.
            case 14:
                Earth.transform.eulerAngles = new Vector3(42,195,320);
                break;
            case 15:
                Earth.transform.eulerAngles = new Vector3(42,195,320);
                break;
            case 16:
                Earth.transform.eulerAngles = new Vector3(16,244,28);
                break;
            case 17:
                Earth.transform.eulerAngles = new Vector3(16,244,28);
                break;
            case 18:
                Earth.transform.eulerAngles = new Vector3(8,262,31);
                break;
            case 19:
                Earth.transform.eulerAngles = new Vector3(16,267,33);
                break;
            case 20:
                Earth.transform.eulerAngles = new Vector3(16,267,33);
                break;
            case 21:
                Earth.transform.eulerAngles = new Vector3(341,277,42);
                break;
           
          

          

            
        }
    }

    // Update is called once per frame
    void Update()
    {

     // On Android, the back button reports as KeyCode.Escape, so pressing back also returns to
     // TrainSelection.
     if(Input.GetKeyDown(KeyCode.Escape)){
     Application.LoadLevel("TrainSelection");
     }
    }
}
