/*
 * Drives a player train through a level using the trigger zones its collider touches. Entering
 * tagged or named zones arms track switches, sets a brake limit and signal flags, raises popup
 * flags, switches on other trains' movement scripts, changes camera views, or crashes the train
 * and fails the level. Nearly all state is shared through PlayerPrefs keys, which Start resets and
 * which Update polls every frame to apply armed track switches and mirror the light flag. Inside
 * speed zones, repeating invokes add or subtract XP each second. Staying five seconds in an active
 * stop zone counts a stop, and at the last stop the XP total is compared with a per-level
 * threshold to load the complete or failed scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CheckTrigger : MonoBehaviour {
    /// <summary>
    /// Track pieces cached from the last Lefttrigger zone's MakeTrackTrue. LeftTrigger disables the
    /// old one's MeshCollider and enables the new one's. The duel and right pairs below work the
    /// same way for their own zones.
    /// </summary>
    public GameObject OldTrackLeft;
    public GameObject NewTrackLeft;
    public GameObject OldTrackDuel;
    public GameObject NewTrackDuel;
    public static CheckTrigger Mee;
    /// <summary>
    /// Filled from the same OldTrackLeft and NewTrackLeft fields of MakeTrackTrue that the left
    /// pair uses, but taken from a Righttrigger zone.
    /// </summary>
    public GameObject OldTrackRight;
    public GameObject NewTrackRight;
    /// <summary>
    /// Copy of the last BrakeTrigger limit. The speed check reads the PlayerPrefs copy, which Start
    /// sets to 100 while this field starts at 0.
    /// </summary>
    public int BrakeValue;
    public int SignalWaitTime;
    /// <summary>
    /// Latch set once the train is in an active LevelComplete zone. OnTriggerExit clears it, and
    /// the delayed stop check and TurnOffFail both do nothing if it is false when they run.
    /// </summary>
    public bool LevelCompleteBool;
    /// <summary>
    /// Latches that let OnTriggerStay start each XP repeater only once per change between over and
    /// under the limit. True means that repeater may be started.
    /// </summary>
    public bool SpeedMaintainBoolPlus;
    public bool SpeedMaintainBoolMinus;
    public bool TempBool;
    public bool TempBool1;
    /// <summary>
    /// Stops counted so far in this scene. Start resets it, each counted stop raises it by one, and
    /// its value also names the DropChars object that is told to move.
    /// </summary>
    public int LevelCompleteTarget;
    /// <summary>
    /// Not assigned by this class. When LevelCompleteTarget reaches exactly this value, the stop is
    /// treated as the last one and XP decides the outcome.
    /// </summary>
    public int TotalNoOfStops;
    public GUITexture HornTex;
    public GUITexture LightTex;
    /// <summary>
    /// True only in an Update where the mouse went down inside HornTex. OnTriggerStay reads it
    /// during the physics steps Unity runs before the next Update clears it.
    /// </summary>
    public bool ClickingHorn;
    public GameObject LightObj;
    public GUITexture MorePassengersTex;
    /// <summary>
    /// Reference resolution from which GuiTextureSizer scales texture sizes.
    /// </summary>
    private float buildTexPageWidth = 1280;
    private float buildTexPageHeight = 800;

    /// <summary>
    /// Resets the shared PlayerPrefs flags, because PlayerPrefs keeps values between runs. Keys not
    /// reset here, such as FrontAndBackPopup, CanChangeCam and CanMoveAiTrain, keep whatever value
    /// was stored last.
    /// </summary>
    void Start()
    {
        ClickingHorn = false;
        LevelCompleteTarget = 0;
        PlayerPrefs.SetInt("CanMoveLeft", 0);
        PlayerPrefs.SetInt("CanMoveRight", 0);
        PlayerPrefs.SetInt("CanLeft", 0);
        PlayerPrefs.SetInt("CanRight", 0);
        PlayerPrefs.SetInt("Duel", 0);
        // Limit used by the speed zones until a BrakeTrigger overwrites it.
        PlayerPrefs.SetInt("BrakeValue", 100);
        PlayerPrefs.SetInt("SignalSet", 0);
        PlayerPrefs.SetInt("SignalSetNew", 0);
        PlayerPrefs.SetInt("LevelXp", 0);
        PlayerPrefs.SetInt("NormalSpeed", 0);
        PlayerPrefs.SetInt("ShowCamPopup", 0);
        PlayerPrefs.SetInt("ShowBrakePopup", 0);
        PlayerPrefs.SetInt("ShowTimePopup", 0);
        PlayerPrefs.SetInt("ShowStopPopup", 0);
        PlayerPrefs.SetInt("RightTurnTrigger", 0);
        PlayerPrefs.SetInt("LeftTurnTrigger", 0);
        PlayerPrefs.SetInt("HornPopUp",0);
        PlayerPrefs.SetInt("SignalPopUp",0);
        PlayerPrefs.SetInt("LightOn",0);
        PlayerPrefs.SetInt("LevelFailCondition",0);
        // Sizes the passenger message for the current screen, then hides it until CallPreviousCam
        // shows it.
        GuiTextureSizer(MorePassengersTex,523,251);
        MorePassengersTex.enabled = false;
        BrakeValue = 0;
        LevelCompleteBool = false;
        // Both latches start true so the first physics step inside a speed zone can start a
        // repeater.
        SpeedMaintainBoolPlus = true;
        SpeedMaintainBoolMinus = true;
        TempBool = false;
        LightObj.gameObject.SetActive(false);
        PlayerPrefs.SetInt("LightOn",0);
    }

    /// <summary>
    /// Runs every frame. It mirrors the light flag onto LightObj, applies any armed track switch,
    /// then reads horn and light clicks.
    /// </summary>
    void Update()
    {
        // Values other than 0 and 1 leave LightObj as it is. Because the click toggle below runs
        // after this mirror, a click changes the light only on the next frame.
        if(PlayerPrefs.GetInt("LightOn") == 1){
            LightObj.gameObject.SetActive(true);
        }

        if(PlayerPrefs.GetInt("LightOn") == 0){
            LightObj.gameObject.SetActive(false);
        }

        // Order matters here. LeftTrigger and RightTrigger run before DuelTrigger and clear
        // CanMoveLeft or CanMoveRight when they fire, so a side zone armed at the same time takes
        // the press before the duel switch sees it.
        LeftTrigger();
        RightTrigger();
        DuelTrigger();

        // GetMouseButtonDown is true only in the frame the button goes down, so holding the button
        // does not keep ClickingHorn set.
        if(Input.GetMouseButtonDown(0) && HornTex.GetScreenRect().Contains(Input.mousePosition))
        {
            ClickingHorn = true;
            Debug.Log("HornClicked");
        }else{
            ClickingHorn = false;
        }

        if(Input.GetMouseButtonDown(0)){
            if(LightTex.GetScreenRect().Contains(Input.mousePosition))
            {
                Debug.Log("LightClicked");
                // Toggles between 0 and 1. Any other stored value is left unchanged.
                if(PlayerPrefs.GetInt("LightOn")==0){
                    PlayerPrefs.SetInt("LightOn",1);
                }else if (PlayerPrefs.GetInt("LightOn")==1){
                    PlayerPrefs.SetInt("LightOn",0);
                }
            }
        }


    
    }

    /// <summary>
    /// Failure path used by crashes: records fail condition 2 before loading the failed scene. It
    /// differs from CallLevelFail only by the case of one letter, and Invoke matches the name
    /// string exactly, so each Invoke call reaches only the method it spells.
    /// </summary>
    void CallLevelfail() {
        PlayerPrefs.SetInt("LevelFailCondition", 2);
        Application.LoadLevel("LevelFailed");
    }

    //Triggers
    void OnTriggerEnter(Collider col)	{
        //**************************   Duel Trigger in the platform  ********************
        if (col.gameObject.tag == ("DuelTrigger"))	{
            // Arms the duel switch. DuelTrigger applies it once CanMoveLeft or CanMoveRight is 1.
            PlayerPrefs.SetInt("Duel", 1);
            OldTrackDuel = col.gameObject.GetComponent<MakeTrackTrue>().OldTrackLeft;
            NewTrackDuel = col.gameObject.GetComponent<MakeTrackTrue>().NewTrackLeft;
        }

        //**************************   Left Trigger in the platform  ********************
        if (col.gameObject.tag == ("Lefttrigger")) {
            // Arms the left switch and caches the pair of tracks it toggles. Nothing changes until
            // CanMoveLeft is also 1 when Update runs.
            PlayerPrefs.SetInt("CanLeft", 1);
            OldTrackLeft = col.gameObject.GetComponent<MakeTrackTrue>().OldTrackLeft;
            NewTrackLeft = col.gameObject.GetComponent<MakeTrackTrue>().NewTrackLeft;
        }

        //**************************   Right Trigger in the platform  ********************
        if (col.gameObject.tag == ("Righttrigger")) {
            PlayerPrefs.SetInt("CanRight", 1);
            OldTrackRight = col.gameObject.GetComponent<MakeTrackTrue>().OldTrackLeft;
            NewTrackRight = col.gameObject.GetComponent<MakeTrackTrue>().NewTrackLeft;
        }

        //**************************   Brake Limiter Trigger  ********************
        if (col.gameObject.tag == ("BrakeTrigger")) {
            // The limit is stored in both the field and PlayerPrefs. OnTriggerStay compares speed
            // with the PlayerPrefs copy, so a later BrakeTrigger replaces the limit for every
            // speed zone after it.
            BrakeValue = col.gameObject.GetComponent<BrakeScript>().BrakeLimitValue;
            PlayerPrefs.SetInt("BrakeValue", BrakeValue);
        }

        //**************************   Signal Trigger  ********************
        if (col.gameObject.tag == ("SignalTrigger")) {
            print("SignalTrigger");
        }
        // These two zones match by object name, not tag. Each raises its own signal flag, which
        // this class never clears after Start.
        if (col.gameObject.name == ("SignalTrigger1")) {
            print("SignalTrigger");
            PlayerPrefs.SetInt("SignalSet", 1);
        }
        if (col.gameObject.name == ("SignalTrigger2")) {
            print("SignalTrigger");
            PlayerPrefs.SetInt("SignalSetNew", 1);
        }

        //**************************   Horn Trigger  ********************
        if (col.gameObject.tag == ("HornTrigger")) {
            print("HornTrigger");
        }

        //**************************   Level 1 - 3d Popups  ********************
        if (col.gameObject.name == "CameraPopUp") {
            PlayerPrefs.SetInt("ShowCamPopup", 1);
            Destroy(col.gameObject);
        }
        if (col.gameObject.name == "BrakePopUp") {
            PlayerPrefs.SetInt("ShowBrakePopup", 1);
            Destroy(col.gameObject);
        }
        if (col.gameObject.name == "FrontAndBack") {
            // FrontAndBackPopup is not reset in Start, so once set it stays 1 in later scenes and
            // sessions until it is cleared.
            PlayerPrefs.SetInt("FrontAndBackPopup", 1);
            Destroy(col.gameObject);
        }
        if (col.gameObject.name == "TimePopUp") {
            PlayerPrefs.SetInt("ShowTimePopup", 1);
            Destroy(col.gameObject);
        }
        if (col.gameObject.name == "StopPopUp") {
            PlayerPrefs.SetInt("ShowStopPopup", 1);
            Destroy(col.gameObject);
        }
        if (col.gameObject.name == "RightTurnTrigger") {
            PlayerPrefs.SetInt("RightTurnTrigger", 1);
            Destroy(col.gameObject);
        }
        if (col.gameObject.name == "LeftTurnTrigger") {
            PlayerPrefs.SetInt("LeftTurnTrigger", 1);
            Destroy(col.gameObject);
        }
        if (col.gameObject.name == "HornPopUp") {
            PlayerPrefs.SetInt("HornPopUp", 1);
            Destroy(col.gameObject);
        }
        // Enables the AiTrainMove component on each of ActivateAiTrain's eight Tyre objects and
        // activates its Train. The zone is not destroyed, so entering it again repeats the same
        // enabling.
        if(col.gameObject.name == ("MoveAITrain")){
            col.gameObject.GetComponent<ActivateAiTrain>().Tyre1.gameObject.GetComponent<AiTrainMove>().enabled = true;
            col.gameObject.GetComponent<ActivateAiTrain>().Tyre2.gameObject.GetComponent<AiTrainMove>().enabled = true;
            col.gameObject.GetComponent<ActivateAiTrain>().Tyre3.gameObject.GetComponent<AiTrainMove>().enabled = true;
            col.gameObject.GetComponent<ActivateAiTrain>().Tyre4.gameObject.GetComponent<AiTrainMove>().enabled = true;
            col.gameObject.GetComponent<ActivateAiTrain>().Tyre5.gameObject.GetComponent<AiTrainMove>().enabled = true;
            col.gameObject.GetComponent<ActivateAiTrain>().Tyre6.gameObject.GetComponent<AiTrainMove>().enabled = true;
            col.gameObject.GetComponent<ActivateAiTrain>().Tyre7.gameObject.GetComponent<AiTrainMove>().enabled = true;
            col.gameObject.GetComponent<ActivateAiTrain>().Tyre8.gameObject.GetComponent<AiTrainMove>().enabled = true;
            col.gameObject.GetComponent<ActivateAiTrain>().Train.SetActive(true);
        }

        // Only activates the referenced object; no mover component is touched here.
        if(col.gameObject.name == ("MoveAITrain1")){
            col.gameObject.GetComponent<MoAiTrain2>().ThisTrainObj.SetActive(true);
        }

        // Crash sequence: switch to camera view 6, spawn the Explosion prefab at the zone, freeze
        // the player train, mute the train loop, play the crash clip at the camera, then fail the
        // level after 2.2 seconds.
        if (col.gameObject.tag == ("LevelFail")) {
            print("LevelFailed");
            CamFollow.camview = 6;
            GameObject ExplosionInstance = Instantiate(Resources.Load("Explosion") as GameObject, col.gameObject.transform.position, Quaternion.identity);
            // Looks up the player train by its scene name. If that object is renamed, Find returns
            // null here.
            GameObject PlayerTrain = GameObject.Find("Train (1)");
            Rigidbody[] rbods = PlayerTrain.GetComponentsInChildren<Rigidbody>();
            for (int i = 0; i < rbods.Length; i++) {
                // A kinematic Rigidbody is no longer moved by physics, so making every child
                // kinematic stops the whole train where it hit.
                rbods[i].isKinematic = true;
            }
            TrainSound.MakeSound = false;
            AudioSource.PlayClipAtPoint(Resources.Load("trainCrash01") as AudioClip, Camera.main.transform.position);
            // CallLevelfail, with a lowercase f, runs 2.2 seconds later and records fail condition
            // 2.
            Invoke("CallLevelfail", 2.2f);
        }

        if (col.gameObject.name == "SignalPopUp") {
            PlayerPrefs.SetInt("SignalPopUp", 1);
            Destroy(col.gameObject);
        }
        // Same crash sequence as the LevelFail tag, but matched by name and without the camera
        // change. It also sets CanMoveAiTrain to 1, a key Start does not reset.
        if (col.gameObject.name == "SignalCrossingLevelfail") {
            print("LevelFailedDuEtoCrossing");
            GameObject ExplosionInstance = Instantiate(Resources.Load("Explosion") as GameObject, col.gameObject.transform.position, Quaternion.identity);
            GameObject PlayerTrain = GameObject.Find("Train (1)");
            Rigidbody[] rbods = PlayerTrain.GetComponentsInChildren<Rigidbody>();
            for (int i = 0; i < rbods.Length; i++) {
                rbods[i].isKinematic = true;
            }
            PlayerPrefs.SetInt("CanMoveAiTrain", 1);
            TrainSound.MakeSound = false;
            AudioSource.PlayClipAtPoint(Resources.Load("trainCrash01") as AudioClip, Camera.main.transform.position);
            Invoke("CallLevelfail", 2.2f);
        }

        // The ZPlus and ZMinus zones do the same thing: enable MoveAiTrain on the referenced
        // train.
        if (col.gameObject.name == "MoveDummyAiTrainZPlus") {
            col.gameObject.GetComponent<ActivateDummyAi>().ThisTrain.gameObject.GetComponent<MoveAiTrain>().enabled=true;
        }

        if (col.gameObject.name == "MoveDummyAiTrainZMinus") {
            col.gameObject.GetComponent<ActivateDummyAi>().ThisTrain.gameObject.GetComponent<MoveAiTrain>().enabled=true;
        }

        // Entering sets camera view 2 and CanChangeCam. The matching exit zone restores view 1 and
        // clears the flag.
        if (col.gameObject.name == "CameraChangeEnter") {
            PlayerPrefs.SetInt("CanChangeCam", 1);
            CamFollow.camview = 2;
        }

        if (col.gameObject.name == "CameraChangeExit") {
            PlayerPrefs.SetInt("CanChangeCam", 0);
            CamFollow.camview = 1;
        }

    }
    /// <summary>
    /// Clears state that holds only while the train is inside a zone.
    /// </summary>
    void OnTriggerExit(Collider col)	{

        // Only records fail condition 4; no scene is loaded here.
        if (col.gameObject.layer == LayerMask.NameToLayer("Dashboard")) {
            PlayerPrefs.SetInt("LevelFailCondition", 4);
        }

        // Leaving a stop zone before its five-second check disarms it. Status.Active was already
        // set false on arrival, so this class does not arm that zone again.
        if (col.gameObject.tag == ("LevelComplete")) {
            LevelCompleteBool = false;
        }

        // Stops both XP repeaters and reopens both latches, so the next speed zone starts fresh.
        if (col.gameObject.tag == ("SpeedMaintainObj")) {
            CancelInvoke("AddTheXp");
            CancelInvoke("MinusTheXp");
            SpeedMaintainBoolPlus = true;
            SpeedMaintainBoolMinus = true;
        }
    }

    void MakeSignalCountDec() {
    }

    /// <summary>
    /// Called once a second by InvokeRepeating while the train is at or under the limit. XP lives
    /// only in PlayerPrefs and is reset to 0 in Start.
    /// </summary>
    void AddTheXp() {
        PlayerPrefs.SetInt("LevelXp", PlayerPrefs.GetInt("LevelXp") + 2);
    }
    /// <summary>
    /// Counterpart for driving over the limit. Nothing here clamps XP, so it can drop below zero.
    /// For example, five seconds over the limit subtracts 10 XP.
    /// </summary>
    void MinusTheXp() {
        PlayerPrefs.SetInt("LevelXp", PlayerPrefs.GetInt("LevelXp") - 2);
    }

    /// <summary>
    /// Runs each physics step for every zone the train is inside. It handles speed XP, arrival at
    /// stops and horn presses.
    /// </summary>
    void OnTriggerStay(Collider Coll) {
        if (Coll.gameObject.tag == "SpeedMaintainObj") {
            // Over the limit, for example MappedSpeed 120 against a stored 100. This sets
            // NormalSpeed to 1, stops any adding repeater, and starts subtracting once: after one
            // second, then every second.
            if (Checking.MappedSpeed > PlayerPrefs.GetInt("BrakeValue")) {
                PlayerPrefs.SetInt("NormalSpeed", 1);
                // Leaving the SpeedMaintainObj zone cancels both repeaters. For example, ten
                // seconds under the limit adds 20 XP.
                CancelInvoke("AddTheXp");
                SpeedMaintainBoolPlus = true;
                // Without this latch, each physics step would add another MinusTheXp repeater and
                // XP would fall many times faster.
                if (SpeedMaintainBoolMinus) {
                    InvokeRepeating("MinusTheXp", 1, 1);
                    SpeedMaintainBoolMinus = false;
                }
            }

            // At or under the limit. A speed of exactly 100 against 100 counts as good driving and
            // earns XP.
            if (Checking.MappedSpeed <= PlayerPrefs.GetInt("BrakeValue")) {
                // NormalSpeed is rewritten on every physics step inside the zone: 1 while over the
                // limit, 0 while at or under it.
                PlayerPrefs.SetInt("NormalSpeed", 0);
                CancelInvoke("MinusTheXp");
                SpeedMaintainBoolMinus = true;
                if (SpeedMaintainBoolPlus) {
                    InvokeRepeating("AddTheXp", 1, 1);
                    SpeedMaintainBoolPlus = false;
                }
            }
        }

        // A stop counts only once per zone. The Status.Active check and the LevelCompleteBool
        // latch both guard it, and Active is cleared right after.
        if (Coll.gameObject.tag == ("LevelComplete")) {
            print("aaaaaa");
            if (!LevelCompleteBool && Coll.GetComponent<Status>().Active) {
                print("CheckForTheLevelComplete");
                // The stop check and TurnOffFail both run five seconds later, and each acts only
                // if the train has not left the zone by then.
                Invoke("CheckForLevelComplete", 5);
                LevelCompleteBool = true;
                StartCoroutine(TurnOffFail(Coll.gameObject));
                Coll.GetComponent<Status>().Active = false;
            }

        }

        // Matched by name; the HornTrigger tag branch in OnTriggerEnter only prints. The zone is
        // destroyed on the first press, so its 50 XP is granted once.
        if (Coll.gameObject.name == "HornTrigger") {
            if (ClickingHorn) {
                print("AddtheXpForTheHorn");
                Destroy(Coll.gameObject);

                // XPPop is placed at the screen centre in viewport units, which GUIText uses. It
                // is then tweened up to 0.8 over one second.
                GameObject OneXP = Instantiate(Resources.Load("XPPop") as GameObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
                iTween.MoveTo(OneXP, iTween.Hash("y", 0.8f, "time", 1, "easetype", iTween.EaseType.easeOutExpo));
                // Font size follows screen width. For example, a 1920 pixel wide screen gives 64.
                OneXP.GetComponent<GUIText>().fontSize = Screen.width / 30;

                PlayerPrefs.SetInt("LevelXp", PlayerPrefs.GetInt("LevelXp") + 50);
                Destroy(OneXP, 1f); 
            }
        }
    }
    /// <summary>
    /// After five seconds at a stop, hides the LevelFail and baricade children of the zone's
    /// parent, along with the parent's MeshRenderer. FindChild searches only direct children by
    /// name, so those objects must sit directly under that parent.
    /// </summary>
    IEnumerator TurnOffFail(GameObject refer) {
        yield return new WaitForSeconds(5);
        if (LevelCompleteBool) {
            refer.transform.parent.FindChild("LevelFail").gameObject.SetActive(false);
            refer.transform.parent.FindChild("baricade").gameObject.SetActive(false);
            refer.transform.parent.GetComponent<MeshRenderer>().enabled = false;
        }
    }
    /// <summary>
    /// Runs five seconds after arrival at a stop. Each LevelN branch raises the stop count, plays
    /// the station announcement and mutes the train. At the last stop, XP at or above the level's
    /// threshold loads completion and XP below it loads failure with condition 4, both after 3.5
    /// seconds; earlier stops go to CallPreviousCam instead. Example: with TotalNoOfStops 3, the
    /// third stop makes the count 3, and Level3 with 480 XP fails.
    /// </summary>
    void CheckForLevelComplete() {
        if (LevelCompleteBool) {
            print("LevelCompleted");
            // View 5 is set for every counted stop, before the scene name is checked.
            CamFollow.camview = 5;

            if (Application.loadedLevelName == "Level1") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    TrainSound.MakeSound = false;
                    // XP of at least 100 completes the level and less fails it. The same holds
                    // for every level's threshold below.
                    if (PlayerPrefs.GetInt("LevelXp") >= 100) {
                        Invoke("CallLevelComplete", 3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 100) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }

                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam",3.5f);
                }
            }

            // The remaining branches repeat this shape with their own thresholds: 100 here, 500
            // for Levels 3, 5, 7, 13 and 14, 710 for 4, 18 and 21, 350 for 6, 10 and 20, 700 for 8
            // and 19, 620 for 9, 400 for 11 and 15, 520 for 12, 430 for 16 and 600 for 17.
            if (Application.loadedLevelName == "Level2") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 100) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 100) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam",3.5f);
                }
            }

            if (Application.loadedLevelName == "Level3") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 500) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 500) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam",3.5f);
                }
            }

            if (Application.loadedLevelName == "Level4") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 710) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 710) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam", 3.5f);
                }
            }

            if (Application.loadedLevelName == "Level5") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 500) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 500) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam",3.5f);
                }
            }

            if (Application.loadedLevelName == "Level6") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 350) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 350) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam",3.5f);
                }
            }

            if (Application.loadedLevelName == "Level7") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 500) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 500) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                        
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam",3.5f);
                }
            }

            if (Application.loadedLevelName == "Level8") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 700) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 700) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam",3.5f);
                }
            }

            if (Application.loadedLevelName == "Level9") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 620) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 620) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam",3.5f);
                }
            }

            if (Application.loadedLevelName == "Level10") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 350) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 350) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam",3.5f);
                }
            }

            if (Application.loadedLevelName == "Level11") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 400) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 400) {
                        Invoke("CallLevelFail",3.5f);

                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam",3.5f);
                }
            }


            if (Application.loadedLevelName == "Level12") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 520) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 520) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam",3.5f);
                }
            }


            if (Application.loadedLevelName == "Level13") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 500) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 500) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam", 3.5f);
                }
            }
            if (Application.loadedLevelName == "Level14") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 500) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 500) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam", 3.5f);
                }
            }
            if (Application.loadedLevelName == "Level15") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 400) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 400) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam", 3.5f);
                }
            }
            if (Application.loadedLevelName == "Level16") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 430) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 430) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam", 3.5f);
                }
            }
            if (Application.loadedLevelName == "Level17") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 600) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 600) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam", 3.5f);
                }
            }

            if (Application.loadedLevelName == "Level18") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 710) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 710) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam", 3.5f);
                }
            }
            if (Application.loadedLevelName == "Level19") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 700) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 700) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam", 3.5f);
                }
            }
            if (Application.loadedLevelName == "Level20") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 350) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 350) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam", 3.5f);
                }
            }
            if (Application.loadedLevelName == "Level21") {
                LevelCompleteTarget = LevelCompleteTarget + 1;
                AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                TrainSound.MakeSound = false;
                if (LevelCompleteTarget == TotalNoOfStops) {
                    if (PlayerPrefs.GetInt("LevelXp") >= 710) {
                        Invoke("CallLevelComplete",3.5f);
                    }
                    if (PlayerPrefs.GetInt("LevelXp") < 710) {
                        Invoke("CallLevelFail",3.5f);
                        PlayerPrefs.SetInt("LevelFailCondition", 4);
                    }
                } else {
                    TrainSound.MakeSound = false;
                    AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
                    Invoke("CallPreviousCam", 3.5f);
                }
            }

            // Runs for every counted stop after the count is raised, so the second stop sends
            // StartMove to DropChars2. In a scene whose name matches no branch, the count is not
            // raised and the current count names the object.
            GameObject.Find("DropChars" + LevelCompleteTarget).SendMessage("StartMove");
        }
    }
    /// <summary>
    /// Ends a non-final stop. It turns train sound back on, returns to view 1 and shows the
    /// passenger message for 3.5 seconds.
    /// </summary>
    void CallPreviousCam() {
        TrainSound.MakeSound = true;
        print("Passengers Are Dropped");
        CamFollow.camview = 1;
        MorePassengersTex.enabled = true;
        Invoke("MakeMorePassengersTexFalse",3.5f);
    }

    void MakeMorePassengersTexFalse(){
        MorePassengersTex.enabled = false;
    }
  

    /// <summary>
    /// Levels 3, 6, 9, 12, 15, 18 and 21 first switch to view 7 and load LevelComplete five seconds
    /// later through Complete. All other scenes load it at once.
    /// </summary>
    void CallLevelComplete() {
        print("CallTheLevelCompletePage");
        if (Application.loadedLevelName == "Level21" || Application.loadedLevelName == "Level18" || Application.loadedLevelName == "Level15" || Application.loadedLevelName == "Level12" || Application.loadedLevelName == "Level9" || Application.loadedLevelName == "Level6" || Application.loadedLevelName == "Level3") {
            CamFollow.camview = 7;
            Invoke("Complete", 5f);

        } else {
            Application.LoadLevel("LevelComplete");
        }


    }

    void Complete() {
        Application.LoadLevel("LevelComplete");
    }

    /// <summary>
    /// Failure path used by XP: loads LevelFailed without writing a fail condition. Every caller in
    /// CheckForLevelComplete stores 4 just before scheduling it.
    /// </summary>
    void CallLevelFail() {
        print("CallTheLevelFailPage");
        Application.LoadLevel("LevelFailed");
    }

    //******************  Duel Track Changer  *******************

    public void DuelTrigger() {

        // Moving left re-enables the old duel track's collider and disables the new one; moving
        // right does the opposite. Left wins when both flags are 1, and either path disarms the
        // duel, so one press gives one switch.
        if (PlayerPrefs.GetInt("Duel") == 1)   //for duel track changer
        {
            if (PlayerPrefs.GetInt("CanMoveLeft") == 1) {
                OldTrackDuel.gameObject.GetComponent<MeshCollider>().enabled = true;
                NewTrackDuel.gameObject.GetComponent<MeshCollider>().enabled = false;
                PlayerPrefs.SetInt("Duel", 0);

                PlayerPrefs.SetInt("CanMoveLeft", 0);
            } else if (PlayerPrefs.GetInt("CanMoveRight") == 1) {
                NewTrackDuel.gameObject.GetComponent<MeshCollider>().enabled = true;
                OldTrackDuel.gameObject.GetComponent<MeshCollider>().enabled = false;
                PlayerPrefs.SetInt("Duel", 0);

                PlayerPrefs.SetInt("CanMoveRight", 0);
            }
        }
    }


    //******************  Left Track Changer  *******************    

    public void LeftTrigger() {
        // Both flags must be 1, and both are cleared after one switch, so one zone plus one press
        // gives one track change. Entering the next Lefttrigger zone overwrites the cached tracks.
        if (PlayerPrefs.GetInt("CanLeft") == 1 && PlayerPrefs.GetInt("CanMoveLeft") == 1) {
            OldTrackLeft.gameObject.GetComponent<MeshCollider>().enabled = false;
            NewTrackLeft.gameObject.GetComponent<MeshCollider>().enabled = true;
            PlayerPrefs.SetInt("CanLeft", 0);
            PlayerPrefs.SetInt("CanMoveLeft", 0);

        }
    }


    //******************  Right Track Changer  *******************

    public void RightTrigger() {
        // Same rule as LeftTrigger, applied to the right pair.
        if (PlayerPrefs.GetInt("CanRight") == 1 && PlayerPrefs.GetInt("CanMoveRight") == 1) {
            OldTrackRight.gameObject.GetComponent<MeshCollider>().enabled = false;
            NewTrackRight.gameObject.GetComponent<MeshCollider>().enabled = true;
            PlayerPrefs.SetInt("CanRight", 0);
            PlayerPrefs.SetInt("CanMoveRight", 0);            
        }
    }

    /// <summary>
    /// Scales a GUITexture's inset from the 1280 by 800 reference to the current screen, keeping
    /// the origin at 0,0. For example, 523 by 251 on a 1920 by 1080 screen becomes 784.5 by 338.85
    /// pixels.
    /// </summary>
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) {

        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));

    }


}
