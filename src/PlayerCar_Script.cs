using System;
using UnityEngine;

[Serializable]
public class PlayerCar_Script : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public float[] GearRatio = new float[]{2.66f,1.78f,1.30f,1.0f,0.74f};
	public int CurrentGear;
	
	public float EngineTorque = 600.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	public float speedFactor;
	public float throttle = 10.0f;
	
	float EngineRPM;
	
	[NonSerialized]
	public static int packageBarWidth = 500;
	
	GameObject[] checkPointsArray;
	
	
	[NonSerialized]
	public static bool disableControls = false;
	 
	float originalWidth = 1024; // define here the original resolution
	float originalHeight = 768; // you can add more aspects ratios
	//Declare a Vector3 for scaling the GUI accordingly
	Vector3 scale;
	
	//And a skin, which can then be changed if you want.
	public GUISkin skin;
	public bool offRoad;
	public int speedoMeter;
	
	public GameObject carFollowSoundGO;
	public Transform[] checkpointsArray;
	
	//For the music .
	public StartUpSoundController_Script startUpSoundController;
	
	int cameraCounter;
	
	public Texture timerTexture;
	public Texture bgLayerbottomTexture;
	public GUIStyle raceButtonStyle;
	public GUIStyle brakeButtonStyle;
	public GUIStyle reverseButtonStyle;
	public GUIStyle resetButtonStyle;
	public GUIStyle cameraButtontStyle; 
	public GUIStyle speedTextStyle;
	
	
	public void Start()
	{
		// Overrides the centre of mass Unity computes from the colliders, placing it 0.01 along x
		// from the body origin.
		rigidbody.centerOfMass = new Vector3(0.01f,0,0);
		
		checkPointsArray = GameObject.FindGameObjectsWithTag("checkPoints");
		// FindGameObjectsWithTag returns no guaranteed order, so the array is sorted before being
		// indexed by checkpoint number.
		checkPointsArray = SortingGO_Script.SortArray(checkPointsArray);
		
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		startUpSoundController.gameObject.SendMessage("setGamePlayBGMusic");
		carFollowSoundGO = GameObject.Find("StartUpController");
		
		cameraCounter = 0;
		
		// The car starts with only the main camera active, which matches cameraCounter 0.
		GameObject.Find("frontCamera").camera.enabled = false;
		
	}
	
	public void Update()
	{
		 //for drag fix as the car wasnt applying brakes as the drag value goes continously.
			rigidbody.drag = 0f;
		// Average front wheel rpm times the gear ratio. Wheels at 500 and 700 rpm in gear 0 give
		// 600 * 2.66 = 1596.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 * GearRatio[CurrentGear];
		ShiftGears();
		// Torque is divided by the ratio. With speedFactor 1 this gives about 225.6 in gear 0 and
		// about 810.8 in gear 4, while speedFactor -1 reverses it.
		FrontLeftWheel.motorTorque = ((EngineTorque/GearRatio[CurrentGear])*speedFactor);
		FrontRightWheel.motorTorque = ((EngineTorque/GearRatio[CurrentGear])*speedFactor);
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			// Tilt of about -1 to 1 gives up to 15 degrees of steering. The keyboard axis gives up
			// to 10.
			FrontLeftWheel.steerAngle = 15*Input.acceleration.x;
			FrontRightWheel.steerAngle = 15*Input.acceleration.x;
			
		} else {
			FrontLeftWheel.steerAngle = 10*Input.GetAxis("Horizontal");
			FrontRightWheel.steerAngle = 10*Input.GetAxis("Horizontal");
		}
		
		
		// Speed in units per second times 1.2, then truncated. 25 gives 30.
		speedoMeter = (int)(rigidbody.velocity.magnitude * 1.2f);
		
		
		carFollowSoundGO.transform.position = gameObject.transform.position;
		
	}
	
	/// <summary>
	/// Gears are picked from the left front wheel only, while EngineRPM averages both wheels. If no
	/// gear fits, the current gear stays.
	/// </summary>
	public virtual void ShiftGears()
	{
		int AppropriateGear;
		if(EngineRPM >= MaxEngineRPM)
		{
			AppropriateGear = CurrentGear;
			
			
			// Upshift picks the lowest gear that keeps rpm under the maximum. At 1500 wheel rpm,
			// gear 0 gives 3990 and gear 1 gives 2670, so gear 1 is chosen.
			for(int i= 0; i<GearRatio.Length; i++)
			{
				if(FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
					
				AppropriateGear = i;
				break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
		
		
		
		
		if(EngineRPM <= MinEngineRPM)
		{
			AppropriateGear = CurrentGear;
			
			// Downshift picks the highest gear that keeps rpm over the minimum.
			for(int j = GearRatio.Length-1; j>=0; j--)
			{
				if(FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
				{
					AppropriateGear = j;
					break;
				}
			
			}
			
			CurrentGear = AppropriateGear;
		}
		
	}
	
	public void OnGUI()
	{
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight ; // this in vert scale
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; // save current matrix
    	// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin =skin;
		GUI.skin.button.fontSize = 20;
		GUI.skin.label.fontSize = 30;
		
		GUI.DrawTexture(new Rect(0,65,1024,120),timerTexture);
        GUI.DrawTexture(new Rect(0,15,1024,120),bgLayerbottomTexture);
		
		if(!disableControls)
		{
			
			// RepeatButton returns true on every frame it is held. Releasing it zeroes
			// speedFactor, so the reverse check must stay after this to override it.
			if(GUI.RepeatButton(new Rect(920,585,70,150),"",raceButtonStyle))
			{
				if(Timer_Script.startRace)
					speedFactor = 1;
			}
			else if(Timer_Script.startRace)
				speedFactor = 0;
			if(GUI.RepeatButton(new Rect(30,655,70,90),"",brakeButtonStyle))
			{
				if(Timer_Script.startRace)
				rigidbody.drag = 4f;
			}
			
			if(GUI.RepeatButton(new Rect(305,665,190,80),"",reverseButtonStyle))
			{
				if(Timer_Script.startRace)
				speedFactor = -1f;
			}
			
			if(GUI.Button(new Rect(515,665,190,80),"",resetButtonStyle))
			{
				if(Timer_Script.startRace)
				{
				// Rotation and position both come from the inspector array, whose index 0 is the
				// start point and n checkpoint n. Rotation is only reset once the race has started.
				float rotateY = checkpointsArray[carsController_Script.player_checkPoint].eulerAngles.y;
				Vector3 target =  transform.eulerAngles;
				target.y = rotateY;
				transform.eulerAngles = target;
				}
				transform.position = checkpointsArray[carsController_Script.player_checkPoint].transform.position;
			}
			
			if(GUI.Button(new Rect(877,290,115,80),"",cameraButtontStyle))
			{
					// The camera cycles through three states: a far chase at 30/8, the front
					// camera, then the main camera back at 16/6.
					switch(cameraCounter)
					{
					case 0:
					CameraSmoothFollow_Script.distance = 30;
					CameraSmoothFollow_Script.height = 8;
					cameraCounter = 1;
					break;
					case 1:
					GameObject.Find("frontCamera").camera.enabled = true;
					GameObject.Find("Main Camera").camera.enabled = false;
					cameraCounter = 2;
					break;
					case 2:
					GameObject.Find("frontCamera").camera.enabled = false;
					GameObject.Find("Main Camera").camera.enabled = true;
					CameraSmoothFollow_Script.distance = 16;
					CameraSmoothFollow_Script.height = 6;
					cameraCounter = 0;
					break;
					}
			}
		}
		
		GUI.Label(new Rect(60, 72,30,10), speedoMeter.ToString(),speedTextStyle);
		//And then we set the matrix back so additional float
		//or skins are not scaled.
		GUI.matrix = svMat; // restore matrix
	}
}
