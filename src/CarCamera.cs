/*
 * Drives a race camera that follows the player's car, along with a few scene toggles. Each frame,
 * Update reads touch or keyboard input to cycle the camera mode, switch skyboxes, toggle
 * headlights and stop at race end. LateUpdate then places the camera for the current mode. Start
 * writes a PlayerPrefs key and starts a coroutine that jumps to the fixed view of mode 6 after
 * four seconds, unless a camera change has deleted that key first. CamMode, Skybox_int,
 * removeRaining and isHeadLightsOn are shared across these methods.
 */
using UnityEngine;
using System.Collections;

public class CarCamera : MonoBehaviour {
	
	private Transform thisTransform;
	public Transform camLoc4Transform;
	public Transform camLoc5Transform;
	
	public Transform target;
	
	/// <summary>
	/// Multiplied by Time.deltaTime to give the per-frame Lerp fraction for camera height, and
	/// damping scales it further.
	/// </summary>
	private float heightDamping = 2.0f;
	private float rotationDamping = 3.0f;
	/// <summary>
	/// Extra factor on the height Lerp only; the startup coroutine sets it to 1.1, then 0.1, then
	/// back to 1.
	/// </summary>
	private float damping = 1.0f;
	
	public float height = 1.0f;
	public float distance = 4.0f;
	public float positionDamping = 3f;
	public float velocityDamping = 3f;
	public LayerMask ignoreLayers = -1;
	
	public Transform rainPrefab;
	
	private int Skybox_int;
	/// <summary>
	/// Cycles 1 to 6 and back to 1; modes 1 to 4 follow the target at a set distance and height,
	/// while 5 and 6 copy a fixed transform.
	/// </summary>
	private int CamMode ;
	
	public GameObject userCarObject;
	
	public bool useIphoneControls = true;
	
	private GUITexture ModeChangeTexture;
	public UnityEngine.Material Skybox1;
	public UnityEngine.Color SkyColor1_L1;
	public UnityEngine.Color SkyColor1_L2;
	
	public UnityEngine.Material Skybox3;
	public UnityEngine.Color SkyColor3_L1;
	public UnityEngine.Color SkyColor3_L2;
	
	/// <summary>
	/// While true, LateUpdate destroys any rain clone it finds; it is cleared only when the rainy
	/// skybox is chosen.
	/// </summary>
	private bool removeRaining = true;
	
	private bool isPlayingAIMode;
	
	private GUIText timeText = new GUIText();
	
	
	// HeadLights
	private bool isHeadLightsOn;
	private GUITexture HeadLightTexture;
	public Texture2D headLightsOn_Tex2D;
	public Texture2D headLightsOff_Tex2D;
	
	
	
	
	/// <summary>
	/// StartCoroutine runs this up to the first yield at once, so mode 1 is in place on Start's
	/// frame. After 4 s it checks the key set by Start. Every camera change deletes that key, so
	/// the jump to mode 6 happens only if the player has not changed the view. Damping returns to 1
	/// after 8 more seconds.
	/// </summary>
	IEnumerator changeModeForcefully() {
		
		damping = 1.1f;
		CamMode = 1;
		yield return new WaitForSeconds(4f);
		if(PlayerPrefs.HasKey("_kForcefullyChangeCameraOnStartup")) {
			damping = 0.1f;
			CamMode = 6;
			if(isPlayingAIMode) {
				GameObject.Find("name_Car_AI_C").renderer.enabled = true;
				GameObject.Find("name_Car_AI_B").renderer.enabled = true;
			}
			
		}
		yield return new WaitForSeconds(8f);
		damping = 1f;
	}
	
		
	
	/// <summary>
	/// Level index 5 is treated as the AI race; Start and the per-frame methods read this flag, and
	/// Awake runs before Start.
	/// </summary>
	void Awake() {
		
		if(Application.loadedLevel==5)
			isPlayingAIMode = true;
		else
			isPlayingAIMode = false;	
		
		
	}
	
	// Use this for initialization
	void Start () {
		
	
		// Set things to Default
		
		if(!isPlayingAIMode)
			timeText = GameObject.Find("_TrackTimer").GetComponent<GUIText>();
		
		isHeadLightsOn = false;
		removeRaining = true;
		Skybox_int = 1;
		
		// The key has to exist before the coroutine's 4 s check; writing it here sets it again on
		// every scene load.
		PlayerPrefs.SetInt("_kForcefullyChangeCameraOnStartup",1);
		StartCoroutine("changeModeForcefully");
		
		thisTransform = transform;
		
		ModeChangeTexture = GameObject.Find("ModeChange").GetComponent<GUITexture>();
		HeadLightTexture = GameObject.Find("HeadLightSwitch").GetComponent<GUITexture>();
		
		if(GameObject.Find("SceneAudio"))
			Destroy(GameObject.Find("SceneAudio"));
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		checkCamera();
		switchScene();
		checkHeadLights();
		stopCameraFollowOnGameOver();
		
		
	}
	
	void LateUpdate() {
		
		// Keeps the rain clone level and 60 units up over the target's x and z, or removes it when
		// the clear skybox is active.
		if(GameObject.Find("RG2-Raining(Clone)")) {
			if(removeRaining) {
				Destroy(GameObject.Find("RG2-Raining(Clone)"));
			}
			else {
				Transform rainObj = GameObject.Find("RG2-Raining(Clone)").transform;
				rainObj.position = new Vector3(target.position.x,60f, target.position.z);
				rainObj.eulerAngles = new Vector3(0,0,0);
			}
		}
		
		// Example: going from mode 2 to 3 moves the follow point from 10 back and 3 up to 15 back
		// and 8 up. The distance jumps at once, while the height is eased by the Lerp below.
		if(CamMode==1) {
			distance = 4;
			height = 1.1f;
			}
		else if(CamMode==2) {
			distance = 10;
			height = 3;
		}
		else if(CamMode==3) {
			distance = 15;
			height = 8;
		}
		else if(CamMode==4) {
			distance = 25;
			height = 20;
		}
		else if(CamMode==5) {
			// Fixed views copy the position and rotation every frame, and the follow code below is
			// skipped for them.
			thisTransform.position = camLoc4Transform.position;
			thisTransform.rotation = camLoc4Transform.rotation;
		}
		else if(CamMode==6) {
			thisTransform.position = camLoc5Transform.position;
			thisTransform.rotation = camLoc5Transform.rotation;
		}
		
		
		
		if(CamMode==1 || CamMode==2 || CamMode==3 || CamMode==4) {
			
			
			if (!target)
				return;
		
			float wantedRotationAngle = target.eulerAngles.y;
			
			float wantedHeight = target.position.y + height;
			   
			float currentRotationAngle = transform.eulerAngles.y;   
			
			float currentHeight = transform.position.y;
			
			
			// With rotationDamping 3 at 60 fps the fraction is about 0.05, so the camera closes
			// about 5% of the yaw gap each frame; LerpAngle takes the short way across 0/360.
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
			// At 60 fps with damping 1 this is 2 × 0.0167 ≈ 0.033 of the height gap per frame;
			// damping 0.1 makes it ten times slower.
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime* damping);		
			
			Quaternion currentRotation = Quaternion.Euler(0,currentRotationAngle,0);
			
			// The original Vector should be moved according to direction of Quaternion and By Distance metres
			
			transform.position = target.position;
			// Uses only the smoothed yaw. Example: a target at the origin, yaw 0 and distance 4
			// puts the camera at x 0, z -4 before its height is set.
			transform.position -= currentRotation * Vector3.forward * distance;		
			
			
			transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
			// Looking at the target after setting the height gives a downward tilt that grows with
			// the mode's height.
			transform.LookAt (target);
		}
	}
	
	/// <summary>
	/// Every camera-change path here deletes the startup key, so changeModeForcefully cannot
	/// override the player's choice.
	/// </summary>
	void checkCamera () {
		
		
		if(GameObject.Find("Night_CarLights-Evvizo(Clone)")) {
			
			// Moves the night lights clone onto Night-Point every frame, so it stays with that
			// point.
			GameObject.Find("Night_CarLights-Evvizo(Clone)").transform.position = GameObject.Find("Night-Point").transform.position;
			GameObject.Find("Night_CarLights-Evvizo(Clone)").transform.rotation = GameObject.Find("Night-Point").transform.rotation;
		}
		
		
		if(useIphoneControls) {
			
			GUITexture FlickArea = GameObject.Find("FlickArea").GetComponent<GUITexture>();
			int numOfTouches = Input.touchCount;
			
			// A single tap changes the camera and deletes the startup key, as the two-touch and key
			// paths do, so the forced switch no longer fires afterwards.
			if(numOfTouches == 1) {
				Touch touch0 = Input.touches[0];
				
				if(FlickArea.HitTest(touch0.position)) {
					if (touch0.phase == TouchPhase.Ended || touch0.phase == TouchPhase.Canceled) {
							PlayerPrefs.DeleteKey("_kForcefullyChangeCameraOnStartup");
							if(CamMode<6)
								CamMode++;
							else if(CamMode==6)
								CamMode=1; 
						
						// In AI mode the AI car names are shown on every change, while views 1 and
						// 6 hide the player's position label and name and the other views show
						// them.
						if(isPlayingAIMode) {
								GameObject.Find("name_Car_AI_C").renderer.enabled = true;
								GameObject.Find("name_Car_AI_B").renderer.enabled = true;
						}	
						 
						 if(isPlayingAIMode) {
							if(CamMode==6 || CamMode==1) {
								GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled = false;
								GameObject.Find("name_Car").renderer.enabled = false;
							}
							else {
								GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled = true;
								GameObject.Find("name_Car").renderer.enabled = true;
							}
						 }
					 }
				}
				
			}
			
			else if(numOfTouches == 2) {
				
				Touch touch0 = Input.touches[0];
				Touch touch1 = Input.touches[1];
				// Fires if either touch ends or is cancelled inside FlickArea, so a second finger
				// held elsewhere does not block the change.
				if( (FlickArea.HitTest(touch0.position) && ( touch0.phase == TouchPhase.Ended || touch0.phase == TouchPhase.Canceled )) || (FlickArea.HitTest(touch1.position) && (touch1.phase == TouchPhase.Ended || touch1.phase == TouchPhase.Canceled)) ) {
					
					
					// If User has pressed the change button, then he doesnt want to see Forceful change
					if(PlayerPrefs.HasKey("_kForcefullyChangeCameraOnStartup")) {
						PlayerPrefs.DeleteKey("_kForcefullyChangeCameraOnStartup");
					}
					
					if(isPlayingAIMode) {
								GameObject.Find("name_Car_AI_C").renderer.enabled = true;
								GameObject.Find("name_Car_AI_B").renderer.enabled = true;
					}
					
					if(CamMode<6)
						CamMode++;
					else if(CamMode==6)
						CamMode=1; 
					if(isPlayingAIMode) {
						if(CamMode==6 || CamMode==1) {
							GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled = false;
							GameObject.Find("name_Car").renderer.enabled = false;
						}
						else {
							GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled = true;
							GameObject.Find("name_Car").renderer.enabled = true;
						}
					} 
						
						 
				}
				
			}
			
		}
		else if (Input.GetKeyDown ("c")) {
					
					// If User has pressed the change button, then he doesnt want to see Forceful change
					if(PlayerPrefs.HasKey("_kForcefullyChangeCameraOnStartup")) {
						PlayerPrefs.DeleteKey("_kForcefullyChangeCameraOnStartup");
					}
					if(isPlayingAIMode) {
								GameObject.Find("name_Car_AI_C").renderer.enabled = true;
								GameObject.Find("name_Car_AI_B").renderer.enabled = true;
					}
					if(CamMode<6)
						CamMode++;
					else if(CamMode==6)
						CamMode=1; 
					
					if(isPlayingAIMode) {
						if(CamMode==6 || CamMode==1) {
							GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled = false;
							GameObject.Find("name_Car").renderer.enabled = false;
						}
						else {
							GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled = true;
							GameObject.Find("name_Car").renderer.enabled = true;
						}
					}
		}
		
		
	}
	
	/// <summary>
	/// Toggles Skybox_int between 1 (clear) and 2 (rain). Any existing rain clone is destroyed
	/// before a new one is spawned, and removeRaining then tells LateUpdate whether to keep or
	/// remove it.
	/// </summary>
	void switchScene() {
		if(useIphoneControls) {
			
			int numOfTouches = Input.touchCount;
			if(numOfTouches>0) {
				
				Touch touch0 = new Touch();
				 // The loop stops at the first touch on the button, so a tap on it counts whatever
				 // other fingers are down.
				 for(int i = 0; i < numOfTouches; i++) {
						touch0 = Input.GetTouch(i);
						if(ModeChangeTexture.HitTest(touch0.position))
							break;
				 }
				// Checked again because touch0 is the last touch when none of the touches hit the
				// button.
				if(ModeChangeTexture.HitTest(touch0.position)) {
					if (touch0.phase == TouchPhase.Ended || touch0.phase == TouchPhase.Canceled) {
						if(Skybox_int<2)
							Skybox_int++;
						else if(Skybox_int==2)
							Skybox_int=1;
						switch(Skybox_int) {
							case 1:
								RenderSettings.skybox = Skybox1;
								if(GameObject.Find("RG2-Raining(Clone)")) {
									Destroy(GameObject.Find("RG2-Raining(Clone)"));
								}
								removeRaining = true;
								break;
							case 2:
								RenderSettings.skybox = Skybox3;
								if(GameObject.Find("RG2-Raining(Clone)")) {
									Destroy(GameObject.Find("RG2-Raining(Clone)"));
								}
								Instantiate(rainPrefab, thisTransform.position,thisTransform.rotation);
								removeRaining = false;
								break;
						}
					}
				}
			}
			
		}
		else if (Input.GetKey (KeyCode.LeftControl) && Input.GetKeyDown ("m")) {
			// The keyboard path also sets both directional lights: 0.5 and 0.4 intensity for the
			// clear sky, 0.2 each for rain.
			if(Skybox_int<2)
				Skybox_int++;
			else if(Skybox_int==2)
				Skybox_int=1;
			
			switch(Skybox_int) {
					
					case 1:
						GameObject.Find("Directional light - 1").light.intensity = 0.5f;
						GameObject.Find("Directional light - 2").light.intensity = 0.4f;
						GameObject.Find("Directional light - 1").light.color = SkyColor1_L1;
						GameObject.Find("Directional light - 2").light.color = SkyColor1_L2;
						
						RenderSettings.skybox = Skybox1;
						if(GameObject.Find("RG2-Raining(Clone)")) {
							Destroy(GameObject.Find("RG2-Raining(Clone)"));
						}
						removeRaining = true;
						break;
					case 2:
						
				
						GameObject.Find("Directional light - 1").light.intensity = 0.2f;
						GameObject.Find("Directional light - 2").light.intensity = 0.2f;
						GameObject.Find("Directional light - 1").light.color = SkyColor3_L1;
						GameObject.Find("Directional light - 2").light.color = SkyColor3_L2;
						
						RenderSettings.skybox = Skybox3;
						
						
						if(GameObject.Find("RG2-Raining(Clone)")) {
							Destroy(GameObject.Find("RG2-Raining(Clone)"));
						}
						Instantiate(rainPrefab, thisTransform.position,thisTransform.rotation);
						removeRaining = false;
						break;
				}
		}
	
	}
	
	/// <summary>
	/// Each toggle flips isHeadLightsOn, then sets the button texture and all three car lights to
	/// match, so they stay in step.
	/// </summary>
	void checkHeadLights() {
		
		if(useIphoneControls) {
			
			int numOfTouches = Input.touchCount;
			if(numOfTouches>0) {
				
				// Here too the loop stops at the first touch on the headlight button.
				Touch touch0 = new Touch();
				 for(int i = 0; i < numOfTouches; i++) {
						touch0 = Input.GetTouch(i);
						if(HeadLightTexture.HitTest(touch0.position))
							break;
				 }
				if(HeadLightTexture.HitTest(touch0.position)) {
					if (touch0.phase == TouchPhase.Ended || touch0.phase == TouchPhase.Canceled) {
						isHeadLightsOn = !isHeadLightsOn;
						if(isHeadLightsOn) {
							HeadLightTexture.texture = headLightsOn_Tex2D;
							GameObject.Find ("Point light L").light.enabled = true;
							GameObject.Find ("Point light R").light.enabled = true;
							GameObject.Find("Spotlight F").light.enabled = true;
						}
						else {
							HeadLightTexture.texture = headLightsOff_Tex2D;
							GameObject.Find ("Point light L").light.enabled = false;
							GameObject.Find ("Point light R").light.enabled = false;
							GameObject.Find("Spotlight F").light.enabled = false;
						}
					}
				}
			}
			
		}
		else if (Input.GetKeyDown (KeyCode.L)) {
			isHeadLightsOn = !isHeadLightsOn;
			if(isHeadLightsOn) {
				HeadLightTexture.texture = headLightsOn_Tex2D;
				GameObject.Find ("Point light L").light.enabled = true;
				GameObject.Find ("Point light R").light.enabled = true;
				GameObject.Find("Spotlight F").light.enabled = true;
			}
			else {
				HeadLightTexture.texture = headLightsOff_Tex2D;
				GameObject.Find ("Point light L").light.enabled = false;
				GameObject.Find ("Point light R").light.enabled = false;
				GameObject.Find("Spotlight F").light.enabled = false;
			}
		}
		
	}
	
	/// <summary>
	/// Setting enabled to false stops this component's Update and LateUpdate, so the camera stops
	/// following. Since this method runs from Update, its enabled = true branches take effect only
	/// while the component is still enabled.
	/// </summary>
	void stopCameraFollowOnGameOver () {
		
		if(isPlayingAIMode) {
			// In AI mode only game over or a finished lap stops the camera; the timer is not
			// checked.
			if(Car.gameOver || TriggerScript.finishedLap) {
				if(GameObject.Find("Camera_Rear_Mirror")) {
					Destroy(GameObject.Find("Camera_Rear_Mirror"));
				}
				enabled = false;
				GameObject.Find("WrongWayText").GetComponent<GUIText>().enabled = false;
				
			}	
			
			else
				enabled = true;
		}
		
		else {
			// && binds tighter than ||, so this stops when the timer reads 00:00:00 with timer
			// option 1, or on game over, or after the lap is finished.
			if(timeText.text=="00:00:00" && PlayerPrefs.GetInt("_kTimerOption")==1 || (Car.gameOver || TriggerScript.finishedLap)) {
				if(GameObject.Find("Camera_Rear_Mirror")) {
					Destroy(GameObject.Find("Camera_Rear_Mirror"));
				}
				enabled = false;
				GameObject.Find("WrongWayText").GetComponent<GUIText>().enabled = false;
			}
			else
				enabled = true;
		}
		
	}
}
