using System;
using UnityEngine;

[Serializable]
public class MainMenuController_Script : MonoBehaviour
{
	//Declare a Vector3 for scaling the GUI accordingly
	Vector3 scale;
	
	//And a skin, which can then be changed if you want.
	public GUISkin skin;
	
	float originalWidth = 1024; // define here the original resolution
	float originalHeight = 768; // you can add more aspects ratios
	/// <summary>
	/// Static so it survives scene loads. The pause menu and the results screen set it before
	/// loading this scene, and Start clears it after one switch to menu music.
	/// </summary>
	[NonSerialized]
	public static bool isFromGamePlay;
	//for controlling the music.
	public StartUpSoundController_Script startUpSoundController;
	public GUIStyle bgLayerStyle;
	public GUIStyle QuitbgLayerStyle;
	public GUIStyle titleLayerStyle;
	public GUIStyle playButtonSyle;
	public GUIStyle moreGamesButtonSyle;
	public GUIStyle soundon;
	public GUIStyle soundoff;
	public GUIStyle shareButtonSyle;
	public GUIStyle quitLayerStyle;
	public GUIStyle likeButtonSyle;
	public GUIStyle yesButtonSyle;
	public GUIStyle noButtonSyle;
	
	public bool quit;
	public void Start()
	{
		quit = false;
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		// startUpSoundController comes from FindObjectOfType, so a StartUpSoundController_Script
		// must already exist in the loaded scenes.
		if(isFromGamePlay)
		{
			startUpSoundController.gameObject.SendMessage("setMenuBGMusic");
			isFromGamePlay = false;
		}
	}
	
	
	public void Update()
	{
		// Escape toggles the quit prompt. Opening it also writes "Paisay" as 1, and a second press
		// closes it again.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(!quit)
			{
				quit = true;
				PlayerPrefs.SetInt("Paisay",1);
			}
			
			else
				quit = false;
		}
	}
	
	public void OnGUI()
	{
		// Screen size divided by the 1024x768 design size. A 2048x1536 screen gives a scale of
		// 2,2, so every Rect below is written in design units.
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight ; // this in vert scale
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; // save current matrix
	    // substitute matrix - only scale is altered from standard
		GUI.skin =skin;
		
		// The matrix must be set before any GUI call below, and it is put back at the end so other
		// OnGUI scripts draw unscaled.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		
		// The menu and the quit prompt are never drawn in the same pass, so the menu buttons can't
		// be clicked behind the prompt.
		if(!quit)
		{
		GUI.Box (new Rect(0,0,1024,768),"",bgLayerStyle);
		GUI.Box (new Rect(255,365,510,150),"",titleLayerStyle);
		//And a GUI.Button that says "play", which when clicked will play the game
		if(GUI.Button(new Rect(420,570,160,190),"",playButtonSyle)) {
			Application.LoadLevel("carGarageScene");
			startUpSoundController.gameObject.SendMessage("playButtonSound");
			PlayerPrefs.SetInt("Paisay",1);
		}
		
		if(GUI.Button(new Rect(230,590,125,150),"",moreGamesButtonSyle)) {
			Application.OpenURL("https://play.google.com/store/apps/developer?id=example+studio");
			startUpSoundController.gameObject.SendMessage("playButtonSound");
		}
		
		// A "chup" value of 0 means sound on. Its button mutes the listener and stores 1, and the
		// other button reverses both.
		if(PlayerPrefs.GetInt("chup") == 0)
		{
			if(GUI.Button(new Rect(70,590,125,150),"",soundon)) {
				AudioListener.volume = 0;
			PlayerPrefs.SetInt("chup",1);
			 startUpSoundController.gameObject.SendMessage("playButtonSound");
		} 
		}
		else if(GUI.Button(new Rect(70,590,120,150),"",soundoff)) {
			AudioListener.volume = 1;
			PlayerPrefs.SetInt("chup",0);
			startUpSoundController.gameObject.SendMessage("playButtonSound");
		}
		
		if(GUI.Button(new Rect(640,590,125,150),"",shareButtonSyle)) {
			SocialNetworks.ShareURL("Lets Drive Formula Car","https://play.google.com/store/apps/details?id=com.examplestudio.formula.extreme.racing");
			startUpSoundController.gameObject.SendMessage("playButtonSound");
		}
		
		if(GUI.Button(new Rect(800,590,125,150),"",likeButtonSyle))
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.formula.extreme.racing");
			startUpSoundController.gameObject.SendMessage("playButtonSound");
		}
		}
		
		if(quit)
		{
			GUI.Box (new Rect(0,0,1024,768),"",QuitbgLayerStyle);
			GUI.Box(new Rect(352,175,320,120),"",quitLayerStyle);
			if(GUI.Button(new Rect(665,382,140,130),"",yesButtonSyle))
			{
				Application.Quit();
				startUpSoundController.gameObject.SendMessage("playButtonSound");
			}
			if(GUI.Button(new Rect(233,382,140,130),"",noButtonSyle)) {
				quit = false;
				startUpSoundController.gameObject.SendMessage("playButtonSound");
			}
		}
		//And then we set the matrix back so additional float
		//or skins are not scaled.
		GUI.matrix = svMat; // restore matrix
	}
}
