/*
 * Runs the pre-race countdown and the race clock, and ranks the six cars by finish time. Start
 * resets the shared static state. Update counts countDown down from 4 until OnGUI sees it fall
 * below 1 and sets startRace, and from then on it adds frame time to timer. OnGUI draws the
 * countdown digits, "GO" for the first second and the running clock, scaled from a 1024×768
 * layout. assignTimersToEachCar gives each enemy without a time an estimate based on the player's
 * time. setPositionsAccordingToTime maps each time to a driver name and sorts the times.
 */
using UnityEngine;
using System.Collections;
using System;

public  class Timer_Script  : MonoBehaviour 
{ 
	private float originalWidth = 1024 ;
	private float originalHeight = 768 ;
	
	private Vector3 scale; 
	public GUISkin skin;
	
	
	public static int displayMinutes ;
	public static int displaySeconds ;
	public static int displayFractionSeconds;
	public static string timerText;

	/// <summary>
	/// Keys are finish times and values are driver names, so a time taken from the sorted array can
	/// be turned back into who set it.
	/// </summary>
	public static Hashtable tempHash=new Hashtable();
	public static float timer;
	
	public string countDownText;
	public float countDown ;

	public static float player_Timer =0; 
	public static float enemy1_Timer =0;
	public static float enemy2_Timer =0;
	public static float enemy3_Timer =0;
	public static float enemy4_Timer =0;
	public static float enemy5_Timer =0;
	
	public static UnityScript.Lang.Array timePositionArray=new UnityScript.Lang.Array();
	
	public GUIStyle timerStyle;
	
	public static bool startRace;
	
	
	public void Start () 
	{
	tempHash.Clear();
    timer=0;
    // The finish times are static, so each race starts them at 0 as it does timer.
    player_Timer=0;
    enemy1_Timer=0;
    enemy2_Timer=0;
    enemy3_Timer=0;
    enemy4_Timer=0;
    enemy5_Timer=0;
    // With (int) truncation the label shows 03, 02 and 01 for most of each second, then switches
    // to GO once countDown drops below 1.
    countDown=4f;
    // Resets the time scale so that deltaTime advances both the countdown and the race clock.
    Time.timeScale=1;
    startRace=false;
    tempHash.Clear();
	}
    
	
	public void Update () 
	{ 
      if(startRace)
          timer+=Time.deltaTime;
      else
          countDown-=Time.deltaTime;
	}

	public void OnGUI()
	{
	// Maps coordinates from the fixed 1024×768 layout to the current screen; the saved matrix is
	// restored at the end.
	scale.x = Screen.width/originalWidth; 
	scale.y = Screen.height/originalHeight; 
	scale.z = 1; 
	var svMat = GUI.matrix; 
	GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
	GUI.skin=skin;
	GUI.skin.button.fontSize=25;
	GUI.skin.label.fontSize=40;
	
	displaySeconds = (int)(countDown % 60);
	if(countDown>=1)
	    {
	    countDownText=String.Format("{0:00}",displaySeconds);
	    GUI.Label(new Rect(480,170,150,300),countDownText,timerStyle);
	    }
	
	else
	   
	   {
	   if(timer<1)
	      {
	      
	        countDownText="GO";
	        GUI.Label(new Rect(480,170,150,300),countDownText,timerStyle);
	      }
	     // The race starts from OnGUI, not Update, so timer begins to grow from the next Update
	     // after countDown falls below 1.
	     startRace=true;
	   }
	   
	   if(startRace)
	        GUI.Label(new Rect(850,77,270,300),setTimeFormatforDisplay(timer),timerStyle);
	    else
	        GUI.Label(new Rect(850,77,270,300),"00:00:00",timerStyle);
	        
	GUI.matrix = svMat;
	}
	
	
	/// <summary>
	/// Any enemy still at 0 gets the player's time plus 1064 minus its checkpoint count, so fewer
	/// checkpoints mean a later time; e.g. player 90.5 and checkpoint 1000 give 154.5. Enemies that
	/// already have a nonzero time keep it.
	/// </summary>
	public static void assignTimersToEachCar()
	{
	
   if(enemy1_Timer==0)
   {
          enemy1_Timer=player_Timer+(1064-carsController_Script.enemy1_checkPoint);   
   }
    if(enemy2_Timer==0)
   {
          enemy2_Timer=player_Timer+(1064-carsController_Script.enemy2_checkPoint);   
   }
    if(enemy3_Timer==0)
   {
          enemy3_Timer=player_Timer+(1064-carsController_Script.enemy3_checkPoint);   
   }
    if(enemy4_Timer==0)
   {
          enemy4_Timer=player_Timer+(1064-carsController_Script.enemy4_checkPoint);   
   }
    if(enemy5_Timer==0)
   {
          enemy5_Timer=player_Timer+(1064-carsController_Script.enemy5_checkPoint);   
   }
	   
	}
	
	
	public static void setPositionsAccordingToTime()
	{
	timePositionArray[0]=player_Timer;
	timePositionArray[1]=enemy1_Timer;
	timePositionArray[2]=enemy2_Timer;
	timePositionArray[3]=enemy3_Timer;
	timePositionArray[4]=enemy4_Timer;
	timePositionArray[5]=enemy5_Timer;
	
	// The indexer takes two cars with the same time without throwing; the later name is kept.
	tempHash[timePositionArray[0]]="You";
	tempHash[timePositionArray[1]]="Timy";
	tempHash[timePositionArray[2]]="Jimy";
	tempHash[timePositionArray[3]]="Hep";
	tempHash[timePositionArray[4]]="John";
	tempHash[timePositionArray[5]]="Deny";
	
	// Sorts ascending, so index 0 holds the fastest time; tempHash then gives the name for each
	// time.
	timePositionArray.sort();
	 
	}
	
	/// <summary>
	/// E.g. 125.5 seconds gives minutes 2, seconds 5 and hundredths (12550 % 100) = 50, shown as
	/// "02:05:50". The result also stays in the static display fields until the next call.
	/// </summary>
	public static string  setTimeFormatforDisplay(float timeInSeconds)
	{
	displayMinutes = (int)(timeInSeconds / 60);
	displaySeconds = (int)(timeInSeconds % 60);
	displayFractionSeconds = (int)((timeInSeconds * 100) % 100);
	timerText=System.String.Format("{0:00}:{1:00}:{2:00}",displayMinutes,displaySeconds,displayFractionSeconds);
	
	return timerText;
	}
	
    
}
