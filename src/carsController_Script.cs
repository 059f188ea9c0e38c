/*
 * Tracks race progress for the player and five AI cars and draws the position, lap and wrong-way
 * HUD text. Start clears the static lap and checkpoint counters, activates the car chosen under
 * the 1-based PlayerPrefs key "SelectedPlayerCar", hands that car to each AI car, and collects and
 * sorts the checkpoint objects. Each Update turns lap counts into offsets of 1200 per lap and adds
 * each car's checkpoint number to get a progress score. It ranks the player against the sorted
 * enemy scores, saves the rank, and compares the car's heading with the last checkpoint passed.
 * OnGUI only draws the strings that Update has stored.
 */
using UnityEngine;

public  class carsController_Script  : MonoBehaviour
{
	private float originalWidth = 1024 ;
	private float originalHeight = 768 ;
	
	private Vector3 scale; 
	public GUISkin skin;

public GameObject[] playerCarArray; 
public GameObject[] enemyCarArray;
/// <summary>
/// Holds the five enemy progress scores; it is refilled and sorted every frame, so index 4 is the
/// leading enemy.
/// </summary>
public UnityScript.Lang.Array positionArray=new UnityScript.Lang.Array();



private GameObject[] checkPointsArray;

public static int player_lapCount ;
public static int enemy1_lapCount;
public static int enemy2_lapCount;
public static int enemy3_lapCount;
public static int enemy4_lapCount;
public static int enemy5_lapCount;


/// <summary>
/// Lap offsets derived from the lap counts in manageCarLaps and added to checkpoint numbers in
/// displayPositions.
/// </summary>
public int  player_lapCountCheck;
public int  enemy1_lapCountCheck;
public int  enemy2_lapCountCheck;
public int  enemy3_lapCountCheck;
public int  enemy4_lapCountCheck;
public int  enemy5_lapCountCheck;


 public static int player_checkPoint ;
 public static int enemy1_checkPoint ;
 public static int enemy2_checkPoint ;
 public static int enemy3_checkPoint ;
 public static int enemy4_checkPoint ;
 public static int enemy5_checkPoint ;

public int player_Postion ;
public int enemy1_Postion ;
public int enemy2_Postion ;
public int enemy3_Postion ;
public int enemy4_Postion ;
public int enemy5_Postion ;

private string positionText;
private string lapText;
private string wrongWayText;

public GUIStyle randomTextStyle;
public GUIStyle speedTextStyle;

public void Start () 
{
  player_lapCount=0;
  enemy1_lapCount=0;
  enemy2_lapCount=0;
  enemy3_lapCount=0;
  enemy4_lapCount=0;
  enemy5_lapCount=0;
  
  player_lapCountCheck=0;
  enemy1_lapCountCheck=0;
  enemy2_lapCountCheck=0;
  enemy3_lapCountCheck=0;
  enemy4_lapCountCheck=0;
  enemy5_lapCountCheck=0;
  

   player_checkPoint=0; 
	 enemy1_checkPoint =0;
	 enemy2_checkPoint =0;
	 enemy3_checkPoint=0 ;
	 enemy4_checkPoint =0;
	 enemy5_checkPoint =0;

   player_Postion =0;
   enemy1_Postion =0;
   enemy2_Postion =0;
   enemy3_Postion =0;
   enemy4_Postion =0;
   enemy5_Postion =0;
   

   // The saved selection is 1-based, so subtracting 1 gives the array index; e.g. 2 selects
   // playerCarArray[1].
   playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar")-1].SetActive(true);
   
   
   // Each AI car receives the active player car through a "getPlayerCar" message sent to its AI
   // component.
   GameObject.Find("Enemy_AICar01").GetComponent("AI_Script1").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar")-1]);
   GameObject.Find("Enemy_AICar02").GetComponent("AI_Script").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar")-1]);
   GameObject.Find("Enemy_AICar03").GetComponent("AI_Script2").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar")-1]);
   GameObject.Find("Enemy_AICar04").GetComponent("AI_Script3").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar")-1]);
   GameObject.Find("Enemy_AICar05").GetComponent("AI_Script3").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar")-1]);
   
   checkPointsArray= GameObject.FindGameObjectsWithTag ("checkPoints");
   // The sorted order lets player_checkPoint - 1 index the last checkpoint passed in
   // wrongWayIndication.
   checkPointsArray=SortingGO_Script.SortArray(checkPointsArray);
}



public void Update ()
{

// Runs first so that displayPositions adds offsets that match the current lap counts.
manageCarLaps();
  displayPositions();
  displayLaps();
  wrongWayIndication();
}


public void manageCarLaps()
{
	
 // Each lap adds 1200 to the score, so a car that is a lap ahead outranks others as long as
 // checkpoint numbers stay below 1200; e.g. lap 2 at checkpoint 35 scores 2435. Lap counts outside
 // 0–4 leave the previous offset in place.
 switch(player_lapCount)
 {
 case 0:
 player_lapCountCheck=0;
  break;
  
  case 1:
 player_lapCountCheck=1200;
  break;
  
  case 2:
 player_lapCountCheck=2400;
  break;
  
  case 3:
 player_lapCountCheck=3600;
  break;
  
  case 4:
 player_lapCountCheck=4800;
  break;
  

 }
 
   switch(enemy1_lapCount)
 {
 case 0:
 enemy1_lapCountCheck=0;
  break;
  
  case 1:
 enemy1_lapCountCheck=1200;
  break;
  
  case 2:
 enemy1_lapCountCheck=2400;
  break;
  
  case 3:
 enemy1_lapCountCheck=3600;
  break;
  
  case 4:
 enemy1_lapCountCheck=4800;
  break;
  

 }
 
   switch(enemy2_lapCount)
 {
 case 0:
 enemy2_lapCountCheck=0;
  break;
  
  case 1:
 enemy2_lapCountCheck=1200;
  break;
  
  case 2:
 enemy2_lapCountCheck=2400;
  break;
  
  case 3:
 enemy2_lapCountCheck=3600;
  break;
  
  case 4:
 enemy2_lapCountCheck=4800;
  break;

 }
 
   switch(enemy3_lapCount)
 {
 case 0:
 enemy3_lapCountCheck=0;
  break;
  
  case 1:
 enemy3_lapCountCheck=1200;
  break;
  
  case 2:
 enemy3_lapCountCheck=2400;
  break;
  
  case 3:
 enemy3_lapCountCheck=3600;
  break;
  
  case 4:
 enemy3_lapCountCheck=4800;
  break;

 }
 
   switch(enemy4_lapCount)
 {
 case 0:
 enemy4_lapCountCheck=0;
  break;
  
  case 1:
 enemy4_lapCountCheck=1200;
  break;
  
  case 2:
 enemy4_lapCountCheck=2400;
  break;
  
  case 3:
 enemy4_lapCountCheck=3600;
  break;
  
  case 4:
 enemy4_lapCountCheck=4800;
  break;
  

 }
 
   switch(enemy5_lapCount)
 {
 case 0:
 enemy5_lapCountCheck=0;
  break;
  
  case 1:
 enemy5_lapCountCheck=1200;
  break;
  
  case 2:
 enemy5_lapCountCheck=2400;
  break;
  
  case 3:
 enemy5_lapCountCheck=3600;
  break;
  
  case 4:
 enemy5_lapCountCheck=4800;
  break;
   
 }

}

public void displayLaps()
{
   // The lap total is fixed at 2 in the text.
   lapText= player_lapCount.ToString()+"/"+"2";

}

public void displayPositions()
{

   // The player's score is kept out of the array and compared against the sorted enemy scores
   // below.
   player_Postion=player_checkPoint+player_lapCountCheck;
   positionArray[0]=enemy1_checkPoint+enemy1_lapCountCheck;
   positionArray[1]=enemy2_checkPoint+enemy2_lapCountCheck;
   positionArray[2]=enemy3_checkPoint+enemy3_lapCountCheck;
   positionArray[3]=enemy4_checkPoint+enemy4_lapCountCheck;
   positionArray[4]=enemy5_checkPoint+enemy5_lapCountCheck;
   
   positionArray.sort();
   
   int lastElement =(int)positionArray[4];
   int secondLastElement =(int)positionArray[3];
   int thirdLastElement =(int)positionArray[2];
   int fourthLastElement =(int)positionArray[1];
   int fifthLastElement =(int)positionArray[0];
   
   // The rank is one plus the number of enemy scores above the player's; e.g. enemy scores 10, 20,
   // 30, 40 and 50 with the player at 35 give "3/6". A score equal to an enemy's matches no
   // branch, so the previous text and saved rank stay.
   if(player_Postion>lastElement)
   {
    positionText="1/6";
    PlayerPrefs.SetInt("PlayerPosition",1);
    }
    
    if(player_Postion<lastElement && player_Postion>secondLastElement)
   {
    positionText="2/6";
    PlayerPrefs.SetInt("PlayerPosition",2);
    }
    
     if(player_Postion<secondLastElement && player_Postion>thirdLastElement)
   {
    positionText="3/6";
    PlayerPrefs.SetInt("PlayerPosition",3);
    }
    
    
       if(player_Postion<thirdLastElement && player_Postion>fourthLastElement)
   {
    positionText="4/6";
    PlayerPrefs.SetInt("PlayerPosition",4);
    }
    
    
         if(player_Postion<fourthLastElement && player_Postion>fifthLastElement)
   {
    positionText="5/6";
    PlayerPrefs.SetInt("PlayerPosition",5);
    }
    
      if(player_Postion<fifthLastElement)
   {
    positionText="6/6";
    PlayerPrefs.SetInt("PlayerPosition",6);
    }
    
}

public void wrongWayIndication()
{
 // A negative dot product means the car faces more than 90° away from the last checkpoint's
 // forward direction. The check is skipped at checkpoint 0, where index -1 would be out of range.
 if(player_checkPoint>0 && Vector3.Dot(checkPointsArray[player_checkPoint-1].transform.forward, playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar")-1].transform.forward)<0)
        wrongWayText="Wrong Way";
 else
        wrongWayText=string.Empty;
}



public void OnGUI()
{
 scale.x = Screen.width/originalWidth; 
 scale.y = Screen.height/originalHeight; 
 scale.z = 1; 
 var svMat = GUI.matrix; 
 GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
 GUI.skin=skin;
 GUI.skin.button.fontSize=30;
 GUI.skin.label.fontSize=40;
 // The wrong-way text is drawn even while paused; position and lap are hidden while
 // PauseController_Script.paused is set.
 GUI.Label(new Rect(380,160,300,50),wrongWayText,randomTextStyle);
 
 if(!PauseController_Script.paused)
 {
 GUI.Label(new Rect(40,130,60,30),positionText,randomTextStyle);
 GUI.Label(new Rect(890,130,60,30),lapText,randomTextStyle);
 }

 GUI.matrix = svMat;

}
}
