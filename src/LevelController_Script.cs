/*
 * Shows the level select screen on a 1024x768 layout scaled to the screen. Start creates
 * Level2Unlocked to Level4Unlocked with value 0 when they are absent. Level 1 always starts.
 * Levels 2 to 4 start only when their unlock pref is 1, saving LevelNumer for the results screen
 * to read; otherwise they open a pop-up stating the requirement. While a pop-up is open, the level
 * and back buttons are not drawn, so it stays in front until its cross button closes it.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class LevelController_Script : MonoBehaviour
{
    // Original width and height of our game
    private float originalWidth;
    private float originalHeight;
    private Vector3 scale;
    public GUISkin skin;
    public Texture lockLevelTexture;
    public Texture popUpBGTexture;

    int level1_Race;
    int level2_Race;
    int level3_Race;
    int level4_Race;
    /// <summary>
    /// Which lock pop-up is open. At most one is true, since the buttons that set them are hidden
    /// while any is open.
    /// </summary>
    bool displayPopUp1;
    bool displayPopUp2;
    bool displayPopUp3;

    // GUI Styles
    public GUIStyle bgLayerStyle;
    public GUIStyle labelStyle;
    public GUIStyle levelButtonsStyle;
    public GUIStyle crossButtonStyle;
    public GUIStyle backButtonStyle;

    public LevelController_Script()
    {
        originalWidth = 1024.0f;
        originalHeight = 768.0f;
    }

    public virtual void Start()
    {

        // Existing values are kept, so an unlock saved by the results screen survives; HasKey only
        // decides whether to seed 0.
        if (PlayerPrefs.HasKey("Level2Unlocked"))
        {
            Debug.Log("hasKey");
        }
        else
        {
            PlayerPrefs.SetInt("Level2Unlocked", 0);
        }

        if (PlayerPrefs.HasKey("Level3Unlocked"))
        {
            Debug.Log("hasKey");
        }
        else
        {
            PlayerPrefs.SetInt("Level3Unlocked", 0);
        }

        if (PlayerPrefs.HasKey("Level4Unlocked"))
        {
            Debug.Log("hasKey");
        }
        else
        {
            PlayerPrefs.SetInt("Level4Unlocked", 0);
        }

        displayPopUp1 = false;
        displayPopUp2 = false;
        displayPopUp3 = false;
        print(PlayerPrefs.GetInt("Level2Unlocked"));
        PlayerPrefs.SetInt("Paisay", 1);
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

        // Displaying background layer
        GUI.Box(new Rect(0, 0, 1024, 768), string.Empty, bgLayerStyle);

        // All level and back buttons sit inside this check, so while a pop-up is shown only its
        // cross button responds.
        if (!displayPopUp1 && !displayPopUp2 && !displayPopUp3)
        {
            if (GUI.Button(new Rect(165, 385, 150, 150), string.Empty, levelButtonsStyle))
            {
                // LevelNumer is the pref the results screen checks, together with PlayerPosition,
                // to decide the next unlock.
                PlayerPrefs.SetInt("LevelNumer", 1);
                Application.LoadLevel("loadingScene");
            }

            if (GUI.Button(new Rect(350, 385, 150, 150), string.Empty, levelButtonsStyle))
            {
                // A locked level opens its pop-up instead of loading; only a stored value of
                // exactly 1 counts as unlocked.
                if (PlayerPrefs.GetInt("Level2Unlocked") == 1)
                {
                    PlayerPrefs.SetInt("LevelNumer", 2);
                    Application.LoadLevel("loadingScene");
                }
                else
                {
                    displayPopUp1 = true;
                }
            }

            if (GUI.Button(new Rect(542, 385, 150, 150), string.Empty, levelButtonsStyle))
            {
                if (PlayerPrefs.GetInt("Level3Unlocked") == 1)
                {
                    PlayerPrefs.SetInt("LevelNumer", 3);
                    Application.LoadLevel("loadingScene");
                }
                else
                {
                    displayPopUp2 = true;
                }
            }

            if (GUI.Button(new Rect(727, 385, 150, 150), string.Empty, levelButtonsStyle))
            {
                if (PlayerPrefs.GetInt("Level4Unlocked") == 1)
                {
                    PlayerPrefs.SetInt("LevelNumer", 4);
                    Application.LoadLevel("loadingScene");
                }
                else
                {
                    displayPopUp3 = true;
                }
            }

            if (GUI.Button(new Rect(15, 640, 150, 130), string.Empty, backButtonStyle))
            {
                Application.LoadLevel("carGarageScene");
            }
        }

        // Lock icons show only for a stored 0. They are drawn before the pop-ups, so an open
        // pop-up draws over them.
        if (PlayerPrefs.GetInt("Level2Unlocked") == 0)
        {
            GUI.DrawTexture(new Rect(440, 475, 45, 55), lockLevelTexture);
        }

        if (PlayerPrefs.GetInt("Level3Unlocked") == 0)
        {
            GUI.DrawTexture(new Rect(635, 475, 45, 55), lockLevelTexture);
        }

        if (PlayerPrefs.GetInt("Level4Unlocked") == 0)
        {
            GUI.DrawTexture(new Rect(825, 475, 45, 55), lockLevelTexture);
        }

        // The three pop-ups share the background, label position and cross-button rect. Their
        // wording matches the results screen's thresholds: position below 4, 3 and 2 for levels 2,
        // 3 and 4.
        if (displayPopUp1)
        {
            GUI.DrawTexture(new Rect(0, 310, 1000, 314), popUpBGTexture);
            GUI.Label(new Rect(350, 450, 290, 500), "To Unlock:\nCross Finish Line atleast 3rd in Level 1", labelStyle);

            // Closing clears only this flag, which brings the level buttons back on the next OnGUI
            // pass.
            if (GUI.Button(new Rect(795, 350, 55, 68), string.Empty, crossButtonStyle))
            {
                displayPopUp1 = false;
            }
        }

        if (displayPopUp2)
        {
            GUI.DrawTexture(new Rect(0, 310, 1000, 314), popUpBGTexture);
            GUI.Label(new Rect(350, 450, 300, 500), "To Unlock:\nCross Finish Line atleast 2nd in Level 2", labelStyle);

            if (GUI.Button(new Rect(795, 350, 55, 68), string.Empty, crossButtonStyle))
            {
                displayPopUp2 = false;
            }
        }

        if (displayPopUp3)
        {
            GUI.DrawTexture(new Rect(0, 310, 1000, 314), popUpBGTexture);
            GUI.Label(new Rect(350, 450, 300, 500), "To Unlock:\nCross Finish Line 1st in Level 3", labelStyle);

            if (GUI.Button(new Rect(795, 350, 55, 68), string.Empty, crossButtonStyle))
            {
                displayPopUp3 = false;
            }
        }

        // restore matrix before returning
        GUI.matrix = svMat; // restore matrix
    }
}
