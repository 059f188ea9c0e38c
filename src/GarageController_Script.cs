/*
 * Runs the car selection screen, where one of up to six garage cars is active at a time, tracked
 * by the 1-based carsButtonCounter that starts from the saved SelectedPlayerCar. The next and
 * previous buttons activate the neighbouring car, make a target collider a trigger and record the
 * direction in isNext. When GarageTarget2Controller_Script1.setTriggerOFF turns true, Update parks
 * the old car at a fixed local position, deactivates it and saves the new choice. Car changes only
 * happen while the static isNotDisableFunction is true, and each change sets it back to false.
 * Race, back and each accepted change clear GarageCar_Script.freezeCar.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class GarageController_Script : MonoBehaviour
{
    // SCreen Resolution Variables      
    private float originalWidth;
    private float originalHeight;
    private Vector3 scale;
    public GUISkin skin;
    [NonSerialized]
    public static bool isNotDisableFunction;
    /// <summary>
    /// 1-based number of the shown car; its grageCarsArray index is one less. The next and previous
    /// buttons keep it within 1 to 6.
    /// </summary>
    private int carsButtonCounter;

    // GameObject Array
    public GameObject[] grageCarsArray;
    public GameObject[] targetArray;
    /// <summary>
    /// True after next, false after previous; tells Update which neighbour to hide.
    /// </summary>
    private bool isNext;
    public StartUpSoundController_Script startUpSoundController;

    // GUI Styles
    public GUIStyle nextButtonStyle;
    public GUIStyle previousButtonStyle;
    public GUIStyle backButtonStyle;
    public GUIStyle raceButtonStyle;

    public GarageController_Script()
    {
        originalWidth = 1024.0f;
        originalHeight = 768.0f;
        carsButtonCounter = 1;
    }

    public virtual void Start()
    {
        // SelectedPlayerCar is stored 1-based, so its car sits at index value - 1. Without a saved
        // value, car 1 (index 0) is shown.
        if (PlayerPrefs.HasKey("SelectedPlayerCar"))
        {
            carsButtonCounter = PlayerPrefs.GetInt("SelectedPlayerCar");
            grageCarsArray[carsButtonCounter - 1].SetActive(true);
        }
        else
        {
            carsButtonCounter = 1;
            grageCarsArray[carsButtonCounter - 1].SetActive(true);
        }

        startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
        // Starts false, so the arrow buttons play a sound but change nothing until it is set to
        // true.
        isNotDisableFunction = false;
    }

    public virtual void Update()
    {
        // The flag stays true across frames, so this block reapplies the same position, inactive
        // state and saved choice every frame until the next arrow press clears it.
        if (GarageTarget2Controller_Script1.setTriggerOFF)
        {
            targetArray[0].collider.isTrigger = false;

            // After next, the counter has already moved up, so the old car is at index counter -
            // 2. Example: going from car 2 to car 3 leaves counter 3 and hides index 1.
            if (isNext)
            {
                // The same fixed local position is used for either direction.
                grageCarsArray[carsButtonCounter - 2].transform.localPosition = new Vector3(-29.47121f, -11.43495f, -79.96838f);
                grageCarsArray[carsButtonCounter - 2].SetActive(false);
                PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
            }
            else
            {
                // After previous, the counter has already moved down, so the old car is at index
                // counter. Example: going from car 4 to car 3 leaves counter 3 and hides index 3.
                grageCarsArray[carsButtonCounter].transform.localPosition = new Vector3(-29.47121f, -11.43495f, -79.96838f);
                grageCarsArray[carsButtonCounter].SetActive(false);
                PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
            }
        }
    }

    public virtual void OnGUI()
    {
        //Screen Aspect Ratio Handling
        scale.x = Screen.width / originalWidth; // calculate hor scale
        scale.y = Screen.height / originalHeight; // calculate vert scale
        scale.z = 1;
        // Matrix
        var svMat = GUI.matrix; // save current matrix
                                // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.skin = skin;
        GUI.skin.button.fontSize = 30;

        // Race and back both clear freezeCar before leaving the scene.
        if (GUI.Button(new Rect(865, 640, 150, 130), string.Empty, raceButtonStyle))
        {
            // Saves the counter right away, so the choice holds even if Update has not yet saved
            // it after the last change.
            PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
            GarageCar_Script.freezeCar = false;
            Application.LoadLevel("levelScene");
            startUpSoundController.SendMessage("playButtonSound");
        }

        if (GUI.Button(new Rect(15, 640, 150, 130), string.Empty, backButtonStyle))
        {
            GarageCar_Script.freezeCar = false;
            Application.LoadLevel("mainMenuScene");
            startUpSoundController.SendMessage("playButtonSound");
        }

        // The && short-circuits, so the next arrow is not drawn at all on the last car; the
        // previous arrow below is likewise hidden on car 1.
        if (carsButtonCounter < 6 && GUI.Button(new Rect(920, 320, 65, 130), string.Empty, nextButtonStyle))
        {
            if (carsButtonCounter < 6 && isNotDisableFunction == true)
            {
                // Every branch of this chain performs the same steps; only the counter value
                // differs. Index carsButtonCounter is the next car because the counter is 1-based:
                // counter 2 activates index 2, which is car 3, and then becomes 3.
                if (carsButtonCounter == 1)
                {
                    GarageCar_Script.freezeCar = false;
                    // Clears setTriggerOFF and makes the target a trigger again, so Update waits
                    // until the flag turns true before hiding the old car.
                    GarageTarget2Controller_Script1.setTriggerOFF = false;
                    targetArray[0].collider.isTrigger = true;
                    grageCarsArray[carsButtonCounter].SetActive(true);
                    isNext = true;
                    // Blocks further changes until isNotDisableFunction is set true again.
                    isNotDisableFunction = false;
                    carsButtonCounter++;
                }
                else
                {
                    if (carsButtonCounter == 2)
                    {
                        GarageCar_Script.freezeCar = false;
                        GarageTarget2Controller_Script1.setTriggerOFF = false;
                        targetArray[0].collider.isTrigger = true;
                        grageCarsArray[carsButtonCounter].SetActive(true);
                        isNext = true;
                        isNotDisableFunction = false;
                        carsButtonCounter++;
                    }
                    else
                    {
                        if (carsButtonCounter == 3)
                        {
                            GarageCar_Script.freezeCar = false;
                            GarageTarget2Controller_Script1.setTriggerOFF = false;
                            targetArray[0].collider.isTrigger = true;
                            grageCarsArray[carsButtonCounter].SetActive(true);
                            isNext = true;
                            isNotDisableFunction = false;
                            carsButtonCounter++;
                        }
                        else
                        {
                            if (carsButtonCounter == 4)
                            {
                                GarageCar_Script.freezeCar = false;
                                GarageTarget2Controller_Script1.setTriggerOFF = false;
                                targetArray[0].collider.isTrigger = true;
                                grageCarsArray[carsButtonCounter].SetActive(true);
                                isNext = true;
                                isNotDisableFunction = false;
                                carsButtonCounter++;
                            }
                            else
                            {
                                if (carsButtonCounter == 5)
                                {
                                    GarageCar_Script.freezeCar = false;
                                    GarageTarget2Controller_Script1.setTriggerOFF = false;
                                    targetArray[0].collider.isTrigger = true;
                                    grageCarsArray[carsButtonCounter].SetActive(true);
                                    isNext = true;
                                    isNotDisableFunction = false;
                                    carsButtonCounter++;
                                }
                                else
                                {
                                    if (carsButtonCounter == 6)
                                    {
                                        GarageCar_Script.freezeCar = false;
                                        GarageTarget2Controller_Script1.setTriggerOFF = false;
                                        targetArray[0].collider.isTrigger = true;
                                        grageCarsArray[carsButtonCounter].SetActive(true);
                                        isNext = true;
                                        isNotDisableFunction = false;
                                        carsButtonCounter++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Plays on every press of the arrow, even when the change was blocked.
            startUpSoundController.SendMessage("playButtonSound");
        }

        if (carsButtonCounter > 1 && GUI.Button(new Rect(30, 320, 65, 130), string.Empty, previousButtonStyle))
        {
            if (carsButtonCounter > 1 && isNotDisableFunction == true)
            {
                // Mirrors the next chain: index counter - 2 is the previous car. For example,
                // counter 4 activates index 2, which is car 3, and then becomes 3.
                if (carsButtonCounter == 2)
                {
                    GarageCar_Script.freezeCar = false;
                    GarageTarget2Controller_Script1.setTriggerOFF = false;
                    targetArray[0].collider.isTrigger = true;
                    grageCarsArray[carsButtonCounter - 2].SetActive(true);
                    isNext = false;
                    isNotDisableFunction = false;
                    carsButtonCounter--;
                }
                else
                {
                    if (carsButtonCounter == 3)
                    {
                        GarageCar_Script.freezeCar = false;
                        GarageTarget2Controller_Script1.setTriggerOFF = false;
                        targetArray[0].collider.isTrigger = true;
                        grageCarsArray[carsButtonCounter - 2].SetActive(true);
                        isNext = false;
                        isNotDisableFunction = false;
                        carsButtonCounter--;
                    }
                    else
                    {
                        if (carsButtonCounter == 4)
                        {
                            GarageCar_Script.freezeCar = false;
                            GarageTarget2Controller_Script1.setTriggerOFF = false;
                            targetArray[0].collider.isTrigger = true;
                            grageCarsArray[carsButtonCounter - 2].SetActive(true);
                            isNext = false;
                            isNotDisableFunction = false;
                            carsButtonCounter--;
                        }
                        else
                        {
                            if (carsButtonCounter == 5)
                            {
                                GarageCar_Script.freezeCar = false;
                                GarageTarget2Controller_Script1.setTriggerOFF = false;
                                targetArray[0].collider.isTrigger = true;
                                grageCarsArray[carsButtonCounter - 2].SetActive(true);
                                isNext = false;
                                isNotDisableFunction = false;
                                carsButtonCounter--;
                            }
                            else
                            {
                                if (carsButtonCounter == 6)
                                {
                                    GarageCar_Script.freezeCar = false;
                                    GarageTarget2Controller_Script1.setTriggerOFF = false;
                                    targetArray[0].collider.isTrigger = true;
                                    grageCarsArray[carsButtonCounter - 2].SetActive(true);
                                    isNext = false;
                                    isNotDisableFunction = false;
                                    carsButtonCounter--;
                                }
                            }
                        }
                    }
                }
            }
            startUpSoundController.SendMessage("playButtonSound");
        }

        // restore matrix before returning
        GUI.matrix = svMat; // restore matrix
    }
}
