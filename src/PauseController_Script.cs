using System;
using UnityEngine;

[Serializable]
public class PauseController_Script : MonoBehaviour
{
	//Declare a Vector3 for scaling the GUI accordingly
	Vector3 scale;
	
	//And a skin, which can then be changed if you want.
	public GUISkin skin;
	/// <summary>
	/// Static so other scripts can read it. Start resets it because a static keeps its value across
	/// scene loads.
	/// </summary>
	[NonSerialized]
	public static bool paused;
	public bool resumed;
	public bool restarted;
	
	public bool called_mainMenu;
	float originalWidth = 1024; // define here the original resolution
	float originalHeight = 768; // you can add more aspects ratios
	//for controlling the music.
	public StartUpSoundController_Script startUpSoundController;
	public GUIStyle pauseButtonStyle;
	public GUIStyle bgLayerStyle;
	public GUIStyle pausebgLayerStyle;
	public GUIStyle resumeButtonSyle;
	public GUIStyle replayGamesButtonSyle;
	public GUIStyle mainMenuButtonSyle;
	bool showLeadBolt;
	//variables for leadBolt ads.
	public GameObject adsObj;
	public void Start()
	{
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		paused = false;
		// Reapplies the stored "chup" setting, since pausing sets the listener volume to 0.
		if(PlayerPrefs.GetInt("chup") == 0)
		AudioListener.volume = 1;
		else 
		 AudioListener.volume = 0;
	}
	
	
	public void Update()
	{
		// Escape toggles paused. Entering the pause this way also writes "Paisay" as 1; leaving it
		// resumes the race as the resume button does.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(paused)
			{
				if(PlayerPrefs.GetInt("chup") == 0)
					AudioListener.volume = 1;
				else 
				 AudioListener.volume = 0;
				resumed = true;
			}
			else
			{
				paused = true;
				print("kj");
				PlayerPrefs.SetInt("Paisay",1);
			}
		}
	}
	
	public void OnGUI()
	{
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight ; // this in vert scale
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; // save current matrix
    // substitute matrix - only scale is altered from standard
		GUI.skin =skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.button.fontSize = 20;
		if(paused)
		{
			// Time.timeScale is global and persists across scene loads. Every exit below sets it
			// back to 1 before leaving, or the next scene would start frozen.
			Time.timeScale = 0;
			GUI.Box (new Rect(0,0,1024,768),"",bgLayerStyle);
			GUI.Box (new Rect(352,175,320,120),"",pausebgLayerStyle);
			if(GUI.Button(new Rect(665,382,140,130),"",resumeButtonSyle)) {
				// Each button restores the volume from "chup", because opening the pause menu
				// muted everything.
				if(PlayerPrefs.GetInt("chup") == 0)
					AudioListener.volume = 1;
				else 
				 AudioListener.volume = 0;
				resumed = true;
			}
			
			if(GUI.Button(new Rect(449,382,140,130),"",replayGamesButtonSyle))
			{
				restarted = true;
				if(PlayerPrefs.GetInt("chup") == 0)
					AudioListener.volume = 1;
				else 
				 AudioListener.volume = 0;
			}
			
			if(GUI.Button(new Rect(233,382,140,130),"",mainMenuButtonSyle))
			{
				called_mainMenu = true;
				if(PlayerPrefs.GetInt("chup") == 0)
					AudioListener.volume = 1;
				else 
				 AudioListener.volume = 0;
				PlayerPrefs.SetInt("Paisay",1);
			}
			// The flags are acted on in the same OnGUI pass, right after the buttons set them.
			if(resumed)
			{
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				resumed = false;
				paused = false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
					SoundController_Script.LVolume = 0;
			}
			
			if(restarted)
			{
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				Application.LoadLevel("loadingScene");
				restarted = false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
					SoundController_Script.LVolume = 0;
			}
			
			if(called_mainMenu)
			{
				 // This is set before the load so the menu's Start switches back to menu music.
				 MainMenuController_Script.isFromGamePlay = true;
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				Application.LoadLevel("mainMenuScene");
				called_mainMenu = false;
				paused = false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
					SoundController_Script.LVolume = 0;
			}
		}
		else
		{
			// The pause button only appears while car controls are enabled.
			if(!PlayerCar_Script.disableControls)
			{
				if(GUI.Button(new Rect(877,200,115,80),"",pauseButtonStyle)) {
					
					// Pausing mutes all audio and locks the car controls. Resume, restart and menu
					// each undo both.
					AudioListener.volume = 0;
					paused = true;
					PlayerCar_Script.disableControls = true;
					showLeadBolt = true;
					PlayerPrefs.SetInt("Paisay",1);
				}
			}
		}
		//And then we set the matrix back so additional float
		//or skins are not scaled.
		GUI.matrix = svMat; // restore matrix
	}
}
