/*
 * Shows the race results screen on a 1024x768 layout scaled to the screen. On entry it unlocks the
 * next level from the saved level number and finishing position, then asks Timer_Script to assign
 * times to the cars and order them. OnGUI draws six result rows, restart and main-menu buttons,
 * and an unlock banner. The displayLevelNUnlockedTag prefs default to 1, and OnDestroy sets a
 * level's tag to 0 once that level is unlocked, so a banner is shown on one results screen and not
 * again. Start must run before OnGUI, since it fills destroyObjects and the sound controller the
 * buttons use.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class GameOverController_Script : MonoBehaviour
{

    // Variables
    private float originalWidth;
    private float originalHeight;
    private Vector3 scale;
    public GUISkin skin;
    private GameObject[] destroyObjects;
    public StartUpSoundController_Script startUpSoundController;

    // GUI Styles
    public GUIStyle bgLayerStyle;
    public GUIStyle labelsSyle;
    public GUIStyle restartButtonSyle;
    public GUIStyle mainMenuButtonSyle;

    public GameOverController_Script()
    {
        // Reference layout size; OnGUI divides the screen size by these to get the GUI scale.
        originalWidth = 1024.0f;
        originalHeight = 768.0f;

    }

    public virtual void Start()
    {
        // Runs first so the unlock flags it sets are already saved when OnGUI checks them for the
        // banner.
        levelUnlockingManagment();

        // A tag is created as 1 only if it has never been saved, so a 0 written by OnDestroy
        // survives later visits.
        if (PlayerPrefs.HasKey("displayLevel2UnlockedTag"))
        {
            Debug.Log("haskey");
        }
        else
        {
            PlayerPrefs.SetInt("displayLevel2UnlockedTag", 1);
        }

        if (PlayerPrefs.HasKey("displayLevel3UnlockedTag"))
        {
            Debug.Log("haskey");
        }
        else
        {
            PlayerPrefs.SetInt("displayLevel3UnlockedTag", 1);
        }

        if (PlayerPrefs.HasKey("displayLevel4UnlockedTag"))
        {
            Debug.Log("haskey");
        }
        else
        {
            PlayerPrefs.SetInt("displayLevel4UnlockedTag", 1);
        }

        // This is a snapshot taken once, so objects tagged afterwards are not in the array the
        // restart button destroys.
        destroyObjects = GameObject.FindGameObjectsWithTag("destroyObjectOnRestart");
        // Overrides any inspector value; both button handlers call SendMessage on whatever this
        // finds.
        startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
        PlayerPrefs.SetInt("Paisay", 1);
        // Both calls must run before the first OnGUI, which reads tempHash and timePositionArray
        // for the results table.
        Timer_Script.assignTimersToEachCar();
        Timer_Script.setPositionsAccordingToTime();
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        //Screen Aspect Ratio Handling
        scale.x = Screen.width / originalWidth; // calculate hor scale
        scale.y = Screen.height / originalHeight; // calculate vert scale
        scale.z = 1;
        var svMat = GUI.matrix; // save current matrix
                                // substitute matrix - only scale is altered from standard
        GUI.skin = skin;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.skin.label.fontSize = 30;

        //Display bgLayer 
        GUI.Box(new Rect(0, 0, 1024, 768), string.Empty, bgLayerStyle);

        // Check if user has pressed the restart button.
        if (GUI.Button(new Rect(725, 640, 140, 130), string.Empty, restartButtonSyle))
        {
            startUpSoundController.SendMessage("playButtonSound");
            foreach (GameObject destroyObject in destroyObjects)
            {
                Destroy(destroyObject);
            }

            Application.LoadLevel("loadingScene");
        }

        if (GUI.Button(new Rect(150, 640, 140, 130), string.Empty, mainMenuButtonSyle))
        {
            startUpSoundController.SendMessage("playButtonSound");
            MainMenuController_Script.isFromGamePlay = true;
            Application.LoadLevel("mainMenuScene");
            PlayerPrefs.SetInt("Paisay", 1);
        }

        // "player" time labels on left
        GUI.Label(new Rect(465,370,400,400), Timer_Script.tempHash[Timer_Script.timePositionArray[0]].ToString(), labelsSyle);
        GUI.Label(new Rect(465, 413, 200, 200), Timer_Script.tempHash[Timer_Script.timePositionArray[1]].ToString(), labelsSyle);
        GUI.Label(new Rect(465, 455, 200, 200), Timer_Script.tempHash[Timer_Script.timePositionArray[2]].ToString(), labelsSyle);
        GUI.Label(new Rect(465, 498, 200, 200), Timer_Script.tempHash[Timer_Script.timePositionArray[3]].ToString(), labelsSyle);
        GUI.Label(new Rect(465, 538, 200, 200), Timer_Script.tempHash[Timer_Script.timePositionArray[4]].ToString(), labelsSyle);
        GUI.Label(new Rect(465, 578, 200, 200), Timer_Script.tempHash[Timer_Script.timePositionArray[5]].ToString(), labelsSyle);

        // timing labels on right
        GUI.Label(new Rect(655, 370, 400, 400), Timer_Script.setTimeFormatforDisplay(Convert.ToSingle(Timer_Script.timePositionArray[0])), labelsSyle);
        GUI.Label(new Rect(655, 412, 200, 200), Timer_Script.setTimeFormatforDisplay(Convert.ToSingle(Timer_Script.timePositionArray[1])), labelsSyle);
        GUI.Label(new Rect(655, 455, 200, 200), Timer_Script.setTimeFormatforDisplay(Convert.ToSingle(Timer_Script.timePositionArray[2])), labelsSyle);
        GUI.Label(new Rect(655, 498, 200, 200), Timer_Script.setTimeFormatforDisplay(Convert.ToSingle(Timer_Script.timePositionArray[3])), labelsSyle);
        GUI.Label(new Rect(655, 538, 200, 200), Timer_Script.setTimeFormatforDisplay(Convert.ToSingle(Timer_Script.timePositionArray[4])), labelsSyle);
        GUI.Label(new Rect(655, 578, 200, 200), Timer_Script.setTimeFormatforDisplay(Convert.ToSingle(Timer_Script.timePositionArray[5])), labelsSyle);

        // The three banners share one rectangle, so if more than one condition holds they draw
        // over each other.
        if (PlayerPrefs.GetInt("displayLevel2UnlockedTag") == 1 && PlayerPrefs.GetInt("Level2Unlocked") == 1)
        {
            GUI.Label(new Rect(370, 690, 400, 400), "Level 2 Unlocked", labelsSyle);
        }

        if (PlayerPrefs.GetInt("displayLevel3UnlockedTag") == 1 && PlayerPrefs.GetInt("Level3Unlocked") == 1)
        {
            GUI.Label(new Rect(370, 690, 400, 400), "Level 3 Unlocked", labelsSyle);
        }

        if (PlayerPrefs.GetInt("displayLevel4UnlockedTag") == 1 && PlayerPrefs.GetInt("Level4Unlocked") == 1)
        {
            GUI.Label(new Rect(370, 690, 400, 400), "Level 4 Unlocked", labelsSyle);
        }

        // restore matrix before returning
        GUI.matrix = svMat; // restore matrix
    }

    public virtual void levelUnlockingManagment()
    {
        // Missing prefs read as 0, so without a saved LevelNumer nothing unlocks. Example:
        // LevelNumer 2 with PlayerPosition 2 passes 2 < 3 and unlocks level 3, while
        // PlayerPosition 3 does not.
        if (PlayerPrefs.GetInt("LevelNumer") == 1 && PlayerPrefs.GetInt("PlayerPosition") < 4)
        {
            PlayerPrefs.SetInt("Level2Unlocked", 1);
        }

        if (PlayerPrefs.GetInt("LevelNumer") == 2 && PlayerPrefs.GetInt("PlayerPosition") < 3)
        {
            PlayerPrefs.SetInt("Level3Unlocked", 1);
        }

        if (PlayerPrefs.GetInt("LevelNumer") == 3 && PlayerPrefs.GetInt("PlayerPosition") < 2)
        {
            PlayerPrefs.SetInt("Level4Unlocked", 1);
        }
    }

    /// <summary>
    /// Clears a level's banner tag under the same condition that displayed it, so later results
    /// screens skip that banner.
    /// </summary>
    public virtual void OnDestroy()
    {
        if (PlayerPrefs.GetInt("displayLevel2UnlockedTag") == 1 && PlayerPrefs.GetInt("Level2Unlocked") == 1)
        {
            PlayerPrefs.SetInt("displayLevel2UnlockedTag", 0);
        }

        if (PlayerPrefs.GetInt("displayLevel3UnlockedTag") == 1 && PlayerPrefs.GetInt("Level3Unlocked") == 1)
        {
            PlayerPrefs.SetInt("displayLevel3UnlockedTag", 0);
        }

        if (PlayerPrefs.GetInt("displayLevel4UnlockedTag") == 1 && PlayerPrefs.GetInt("Level4Unlocked") == 1)
        {
            PlayerPrefs.SetInt("displayLevel4UnlockedTag", 0);
        }
    }
}
