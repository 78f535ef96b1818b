/*
 * Turns touch, on-screen control, keyboard-axis and tilt input into throttle, steer and brake
 * values for the car. Each frame Update rereads the control settings from PlayerPrefs, computes
 * steer and throttle for the chosen scheme, then sets the brake from touches or forces it on once
 * the race has ended. The results are kept in fields and handed out by isBreakApplied,
 * updateThrottle and updateSteer. Start must run before Update, because Update uses the components
 * that Start looks up.
 */
using UnityEngine;

[System.Serializable]
public class Car_Controls : MonoBehaviour
{
	/// <summary>
	/// Used only by the button schemes (11 and 21). When true, values come from the on-screen stick
	/// component; when false, they come from the Input "Horizontal" and "Vertical" axes.
	/// </summary>
	public bool useIphoneControls = true;
	private bool isAndroid;
	
	private inputControl_steering obj_icSteer;
	private inputControl_stick obj_icStick;
	
	private float carThrottle;
	private float carSteer;
	private bool breakStatus;
	private GUITexture breakTexture;
	
	/// <summary>
	/// Scheme codes match the switch labels: 11 buttons, 12 wheel, 13 motion for steering; 21
	/// buttons, 22 tip-and-tap, 23 motion for throttle. These initial values hold only until the
	/// first Update overwrites them from PlayerPrefs.
	/// </summary>
	private int steerControl_int = 13;
	private int throttleControl_int = 22;
	
	private float motionSensor_steerValue;
	private float motionSensor_throttleValue;
	
	/// <summary>
	/// Persists across frames and records which of two touches controls the brake.
	/// </summary>
	private bool firstTouchOnBreak;
	
	public bool hideAllControls;
	
	private bool isPlayingAIMode = false;
	private GUIText timeText;
	
	public void Awake()
	{
		useGUILayout = false;
		
		if(Application.loadedLevel ==5 )
			isPlayingAIMode = true;
		else
			isPlayingAIMode = false;
	}
	
	// Use this for initialization
	public void Start ()
	{
		// timeText is only looked up outside AI mode, and Update reads it only in that branch.
		if(!isPlayingAIMode)
			timeText = GameObject.Find("_TrackTimer").GetComponent<GUIText>();
		
		isAndroid = false;
	
		// isAndroid changes only if the key exists, so it stays false when the key is missing.
		checkPlatform();
	
		hideAllControls = false;
		
		obj_icSteer =(inputControl_steering) GameObject.Find("Steering_Cube").GetComponent(typeof(inputControl_steering));
		obj_icStick =(inputControl_stick) GameObject.Find("Steering_Cube").GetComponent(typeof(inputControl_stick));
		
		breakTexture = (GUITexture) GameObject.Find("Break_Texture").GetComponent(typeof(GUITexture));
	}
	
	public void checkPlatform()
	{
		if(PlayerPrefs.HasKey("_kIsPlayerAndroid"))
		{
			if(PlayerPrefs.GetInt("_kIsPlayerAndroid")==1)
				isAndroid = true;
			else
				isAndroid = false;
			
		}
	}
	
	
	
	// Update is called once per frame
	public void Update ()
	{
		// While controls are hidden, no input is read, so the throttle, steer and brake values
		// keep whatever they were last frame.
		if(hideAllControls)
		{
			hideControls();
			
		}	
		else
		{
			// values only updated in Update() to incorporate any change made in Settings
			GetDataFromPlayerPrefs();
			
			getSteerControl();
			
			getThrottleControls();
		
			if(isPlayingAIMode)
			{
				if(Car.gameOver || TriggerScript.finishedLap)
				{
					stopCarWithBreakingOnGameEnd();
				}
				else
				{
					checkBreak();
				}
			}
			else
			{
				// Outside AI mode, the brake is also forced on when the timer shows 00:00:00 and
				// the _kTimerOption setting is 1.
				if((timeText.text == "00:00:00" && PlayerPrefs.GetInt("_kTimerOption") == 1) || (Car.gameOver || TriggerScript.finishedLap))
				{
					stopCarWithBreakingOnGameEnd();
				}
				else
				{
					checkBreak();
				}		
			}
		}	
	
	}
	
	public void GetDataFromPlayerPrefs()
	{
		//steercontrol    
		if(PlayerPrefs.HasKey("_kSteerOption"))
		{
			steerControl_int = PlayerPrefs.GetInt("_kSteerOption");
		} 
		else
		{
			// When the key is missing, 12 is stored and used, not the field's initial 13.
			steerControl_int = 12;
			PlayerPrefs.SetInt("_kSteerOption", steerControl_int);
		}
			
		
		//throttlecontrol
		if(PlayerPrefs.HasKey("_kThrottleOption"))
			throttleControl_int = PlayerPrefs.GetInt("_kThrottleOption");
		else
		{
			throttleControl_int = 22;
			PlayerPrefs.SetInt("_kThrottleOption", throttleControl_int);
		}
		
		
		//motionSensor
		if(PlayerPrefs.HasKey("_kMotionSensor_steerValue"))
			motionSensor_steerValue = PlayerPrefs.GetFloat("_kMotionSensor_steerValue");
		else
		{	
			motionSensor_steerValue = 1;
			PlayerPrefs.SetFloat("_kMotionSensor_steerValue", motionSensor_steerValue);
		}
			
		
		if(PlayerPrefs.HasKey("_kMotionSensor_throttleValue"))
			motionSensor_throttleValue = PlayerPrefs.GetFloat("_kMotionSensor_throttleValue");
		else
		{	
			motionSensor_throttleValue = 1;
			PlayerPrefs.SetFloat("_kMotionSensor_throttleValue", motionSensor_throttleValue);
		}
			
		
		
		// The brake texture is disabled under the buttons throttle scheme.
		if(throttleControl_int == 21)
			breakTexture.enabled = false;
		else
			breakTexture.enabled = true;
	}
	
	public void getSteerControl()
	{
		switch(steerControl_int)
		{
			
			case 11://Buttons
				if(useIphoneControls)
				{	
					carSteer = obj_icStick.updateSteer();
				}
				else
				{
					if(Input.GetAxis("Horizontal")!=0 )
						carSteer = Input.GetAxis("Horizontal");
					else
						carSteer = 0;
				}
					
				
				break;
				
			case 12://Steer Wheel
				carSteer = obj_icSteer.updateSteer();
				
				break;
			case 13:	//Motion sensor
			
				// In any orientation other than the two landscape ones, carSteer keeps its
				// previous value. The result is not clamped. For example, with acceleration.y at
				// 0.2, LandscapeLeft and a setting of 1, steer is -1.0 on Android and -0.6
				// otherwise.
				if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
				{
					if(isAndroid)
						carSteer = -Input.acceleration.y * 5.0f * motionSensor_steerValue ;
					else
						carSteer = -Input.acceleration.y * 3.0f * motionSensor_steerValue ;
				}
				else if(Input.deviceOrientation == DeviceOrientation.LandscapeRight)
				{
					if(isAndroid)
						carSteer = +Input.acceleration.y * 5.0f * motionSensor_steerValue ; 
					else
						carSteer = +Input.acceleration.y * 3.0f * motionSensor_steerValue ; 
				}
			
				break;	
		}
	}
	
	public void getThrottleControls()
	{
		switch (throttleControl_int) {
			
		case 21: //Buttons
			if(useIphoneControls)
			{
				carThrottle = obj_icStick.updateThrottle();
			}
			else
			{
				if(Input.GetAxis("Vertical")!=0)
				carThrottle = Input.GetAxis("Vertical");			
				else
					carThrottle = 0;
			}
				
			
			break;
		
		case 22://Tip 'n Tap
			carThrottle = obj_icSteer.updateThrottle();
			break;
			
		case 23://Motion sensor
		
		    // Tilt is mapped so that z = -0.5 gives 0. For example, z = -0.75 gives 4 × 0.25 = 1,
		    // and z = -0.25 gives -1. The scaling is applied after the clamp, so a setting above 1
		    // can push the value past ±1.
		    carThrottle = Mathf.Clamp (4.0f * -(Input.acceleration.z + 0.5f), -1.0f, 1.0f);
			carThrottle = carThrottle * motionSensor_throttleValue;
			
			break;
			
		}
		
		
	}
	
	public void checkBreak()
	{
		// Positions and scales are GUITexture viewport coordinates. The motion scheme gets a large
		// hidden brake area, while the other schemes get a small, faint button.
		if(throttleControl_int == 23) //Motion sensor
		{
			setBreakTextureAlpha(0); //hide visibility
			breakTexture.transform.position = new Vector3 (0.8f, 0.25f, 0);
			breakTexture.transform.localScale = new Vector3(0.5f, 0.55f, 1);
			
		}
		else
		{	
			setBreakTextureAlpha(0.2f); //decrease visibility
			breakTexture.transform.position = new Vector3 (0.67f, 0.09f, 0);
			breakTexture.transform.localScale = new Vector3(0.11f, 0.15f, 1);
		}
		
		int tCount = Input.touchCount;
		
		// With no touches, the brake is released.
		if( tCount <= 0)
		{
			setBreakTextureAlpha(0.2f); //decrease visibility
			breakStatus = false;
		}
		else if(tCount == 1)
		{
			// With one touch, the brake is held only while that touch is over the brake texture.
			for (int i =0 ; i<tCount ; i++)
			{
				var theTouch = Input.touches[0];
				
				if(breakTexture.HitTest(theTouch.position))
				{
					setBreakTextureAlpha(1);
					breakStatus = true;
				}
				else
				{
					setBreakTextureAlpha(0.2f);
					breakStatus = false;
				}
				
			}
						
		}
		else if(tCount == 2)
		{
			// Whichever touch is over the brake takes ownership of it. If neither touch is over
			// it, ownership from the previous frame is kept, and the owning touch's miss releases
			// the brake. With more than two touches, no branch runs, so breakStatus keeps its last
			// value.
			for (int i =0 ; i<tCount ; i++)
			{
				var theTouch = Input.touches[0];
				var theTouch1 = Input.touches[1];
				
				if(breakTexture.HitTest(theTouch.position))
					firstTouchOnBreak = true;
				else if(breakTexture.HitTest(theTouch1.position))
					firstTouchOnBreak = false;
				
				if(breakTexture.HitTest(theTouch.position) && firstTouchOnBreak)
				{
					setBreakTextureAlpha(1);
					breakStatus = true;
				}
				else if(firstTouchOnBreak)
				{
					setBreakTextureAlpha(0.2f);
					breakStatus = false;
				}
				
				if(breakTexture.HitTest(theTouch1.position) && !firstTouchOnBreak)
				{
					setBreakTextureAlpha(1);
					breakStatus = true;
				}
				else if(!firstTouchOnBreak)
				{
					setBreakTextureAlpha(0.2f);
					breakStatus = false;
				}				
				
			}
		}
		
		// Hiding again here overrides any alpha the touch handling set, but breakStatus keeps the
		// touch result.
		if(throttleControl_int == 23) //Motion sensor
		{
			setBreakTextureAlpha(0);  //hide visibility
			
		}
		
	}
	
	/// <summary>
	/// Only alpha changes; the RGB channels are preserved.
	/// </summary>
	private void setBreakTextureAlpha(float alpha)
	{
		Color color = breakTexture.color;
		color.a = alpha;
		breakTexture.color = color;
	}
	
	public void hideControls()
	{
		GameObject.Find("FlickArea").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("Pause_Texture").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("Break_Texture").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("NOS_GUI").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("Throttle_Paddle_down").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("Throttle_Paddle_up").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("SteerSliderTexture").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("SteerThumbTexture").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("ThrottleSliderTexture").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("ThrottleThumbTexture").GetComponent<GUITexture>().enabled = false;
		
		GameObject.Find("Steering_Cube").GetComponent<MeshRenderer>().enabled = false;
	}
	
	
	public void stopCarWithBreakingOnGameEnd()
	{
		// Nothing in this branch clears the flag, so the brake stays on for as long as Update
		// keeps taking this path.
		breakStatus = true;
	}
	
	
	
	/// <summary>
	/// Returns the value computed during the latest Update.
	/// </summary>
	public bool isBreakApplied()
	{
	
		 return breakStatus;
	
	}
	
	public float updateThrottle()
	{
	
		return carThrottle;
	}
	
	public float updateSteer()
	{
	
		return carSteer;
	}
	
}
