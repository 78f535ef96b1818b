using UnityEngine;

/// <summary>
/// On "Steering_Cube": the steering wheel and the tip'n'tap throttle paddles, read by Car_Controls
/// for steer option 12 and throttle option 22.
/// </summary>
[System.Serializable]
public class inputControl_steering : MonoBehaviour
{
	private GUITexture paddleUpTexture;
	private GUITexture paddleDownTexture;
	
	public void Start()
	{
		paddleUpTexture = GameObject.Find("Throttle_Paddle_up").GetComponent<GUITexture>();
		paddleDownTexture = GameObject.Find("Throttle_Paddle_down").GetComponent<GUITexture>();
	}
	
	/// <summary>
	/// A touch on the left half of the screen steers by its distance from that half's middle, -1 at
	/// the left edge to 1 at the centre of the screen; 0 with no such touch.
	/// </summary>
	public float updateSteer()
	{
		float halfMiddle = Screen.width / 4f;
		foreach(Touch touch in Input.touches)
		{
			if(touch.position.x < Screen.width / 2f)
				return Mathf.Clamp((touch.position.x - halfMiddle) / halfMiddle, -1f, 1f);
		}
		return 0;
	}
	
	/// <summary>
	/// 1 while a touch is on the up paddle, -1 on the down paddle, else 0.
	/// </summary>
	public float updateThrottle()
	{
		foreach(Touch touch in Input.touches)
		{
			if(paddleUpTexture.HitTest(touch.position))
				return 1;
			if(paddleDownTexture.HitTest(touch.position))
				return -1;
		}
		return 0;
	}
}
