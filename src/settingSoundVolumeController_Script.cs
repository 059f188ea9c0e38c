/*
 * Draws the settings screen, scaled from a 1024×768 layout, with a music bar, an effects bar and a
 * back button that returns to the main menu. Each bar's width moves in 40-pixel steps between 0
 * and 400 and is saved in PlayerPrefs. Each plus or minus press also sends the matching volume
 * message to the StartUpSoundController_Script found in Start, so the bar and the real volume move
 * together while being stored under separate keys. Every press plays the click first.
 */
using UnityEngine;

public  class settingSoundVolumeController_Script  : MonoBehaviour
{

    private float originalWidth = 1024 ;
	private float originalHeight = 768 ;
	private Vector3 scale; 
	public GUISkin skin;

    public StartUpSoundController_Script startUpSoundController ;
    
    public Texture progressBarTexture ;
    public Texture settingsTexture;
    public Texture progressBarBGTexture;
    
   
    
    /// <summary>
    /// These inspector defaults are replaced in Start by the saved widths, or by 40 and 400 when no
    /// width has been saved.
    /// </summary>
    public int progressBarWidth_Sound = 300 ;
    public int progressBarWidth_FX = 300;
    
    
    
     public GUIStyle bgLayerStyle;
     public GUIStyle plusButtonStyle;
     public GUIStyle minusButtonStyle;
     
     public GUIStyle backButtonStyle;
     public GUIStyle musicLabelStyle;
     public GUIStyle fxLabelStyle;
     
     public void Start()
     {
      if(PlayerPrefs.HasKey("progressBarWidth_Sound"))
          progressBarWidth_Sound=PlayerPrefs.GetInt("progressBarWidth_Sound");
      else
          progressBarWidth_Sound =40;
      
      if(PlayerPrefs.HasKey("progressBarWidth_FX") )
          progressBarWidth_FX=PlayerPrefs.GetInt("progressBarWidth_FX");
      else
          progressBarWidth_FX =400;
      
       // Looks the controller up at runtime; its own Start keeps the object it lives on across
       // scene loads.
       startUpSoundController=(StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
     }
     
     public void OnGUI()
     {
      scale.x = Screen.width/originalWidth; 
	scale.y = Screen.height/originalHeight; 
	scale.z = 1; 
	var svMat = GUI.matrix; 
	GUI.skin=skin;
	GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
	GUI.skin.label.fontSize=30;

	 GUI.Box(new Rect(0,0,1024,768),string.Empty,bgLayerStyle); 
	 
	 GUI.DrawTexture(new Rect(400,90,272,30),settingsTexture);
	 
	 
	  if(GUI.Button(new Rect(162,570,190,70),string.Empty,backButtonStyle))
	  {
	     startUpSoundController.SendMessage("playButtonSound");
	     Application.LoadLevel("mainMenuScene");
	    
	  }
	 
	 
	 
	 // The background is always 400 wide; the fill drawn over it shows the current width.
	 GUI.DrawTexture(new Rect(290,357,400,30),progressBarBGTexture); 
	 GUI.DrawTexture(new Rect(290,357,progressBarWidth_Sound,30),progressBarTexture);
	 
	 // The width is saved before the volume message is sent; the volume is then saved by the
	 // controller under its own key.
	 if(GUI.Button(new Rect(720,343,52,60),string.Empty,plusButtonStyle))
	 {
	 startUpSoundController.SendMessage("playButtonSound");
	  soundProgressInc();
	  PlayerPrefs.SetInt("progressBarWidth_Sound",progressBarWidth_Sound);
	  startUpSoundController.SendMessage("soundVolumeInc");
	 }
	 
	 if(GUI.Button(new Rect(210,343,52,60),string.Empty,minusButtonStyle))
	 {
	 startUpSoundController.SendMessage("playButtonSound");
	  soundProgressDec();
	  PlayerPrefs.SetInt("progressBarWidth_Sound",progressBarWidth_Sound);
      startUpSoundController.SendMessage("soundVolumeDec");
	 }
	 
	  
	 
	 GUI.DrawTexture(new Rect(290,477,400,30),progressBarBGTexture); 
	 GUI.DrawTexture(new Rect(290,477,progressBarWidth_FX,30),progressBarTexture);
	 if(GUI.Button(new Rect(720,463,52,60),string.Empty,plusButtonStyle))
	 {
	 startUpSoundController.SendMessage("playButtonSound");
	  FXProgressInc();
	  PlayerPrefs.SetInt("progressBarWidth_FX",progressBarWidth_FX);
	   startUpSoundController.SendMessage("FXVolumeInc");
	 }
	 
	 if(GUI.Button(new Rect(210,463,52,60),string.Empty,minusButtonStyle))
	 {
	 startUpSoundController.SendMessage("playButtonSound");
	  FXProgressDec();
	  PlayerPrefs.SetInt("progressBarWidth_FX",progressBarWidth_FX);
	   startUpSoundController.SendMessage("FXVolumeDec");
	 }
	 
	 
	 GUI.matrix = svMat;
     
     }
     
     
      /// <summary>
      /// Ten 40-pixel steps span 0–400, matching the ten volume steps that soundVolumeInc and
      /// FXVolumeInc allow.
      /// </summary>
      public void soundProgressInc()
      {
       if(progressBarWidth_Sound<400)
           progressBarWidth_Sound+=40;
      }
      
       /// <summary>
       /// From 40 one press reaches 0, after which the guard stops further decreases.
       /// </summary>
       public void soundProgressDec()
      {
       if(progressBarWidth_Sound>0)
           progressBarWidth_Sound-=40;
      }
      
      public void FXProgressInc()
      {
       if(progressBarWidth_FX<400)
           progressBarWidth_FX+=40;
      }
      
       public void FXProgressDec()
      {
       if(progressBarWidth_FX>0)
           progressBarWidth_FX-=40;
      }
}
