using UnityEngine;

/// <summary>
/// On "Steering_Cube": the steer and throttle sliders, read by Car_Controls for steer option 11 and
/// throttle option 21.
/// </summary>
[System.Serializable]
public class inputControl_stick : MonoBehaviour
{
	private GUITexture steerSliderTexture;
	private GUITexture steerThumbTexture;
	private GUITexture throttleSliderTexture;
	private GUITexture throttleThumbTexture;
	
	public void Start()
	{
		steerSliderTexture = GameObject.Find("SteerSliderTexture").GetComponent<GUITexture>();
		steerThumbTexture = GameObject.Find("SteerThumbTexture").GetComponent<GUITexture>();
		throttleSliderTexture = GameObject.Find("ThrottleSliderTexture").GetComponent<GUITexture>();
		throttleThumbTexture = GameObject.Find("ThrottleThumbTexture").GetComponent<GUITexture>();
	}
	
	public float updateSteer()
	{
		return slide(steerSliderTexture, steerThumbTexture, 0);
	}
	
	public float updateThrottle()
	{
		return slide(throttleSliderTexture, throttleThumbTexture, 1);
	}
	
	/// <summary>
	/// A touch on the slider moves the thumb to it along the axis (0 across, 1 upwards), and the
	/// result is the thumb's offset from the slider's centre over half the slider's length, -1 to 1.
	/// With no touch on the slider the thumb goes back to the centre and the result is 0.
	/// </summary>
	private float slide(GUITexture slider, GUITexture thumb, int axis)
	{
		float centre = slider.transform.position[axis];
		float halfLength = slider.transform.localScale[axis] / 2;
		float offset = 0;
		foreach(Touch touch in Input.touches)
		{
			if(slider.HitTest(touch.position))
			{
				float touchAt = axis == 0 ? touch.position.x / Screen.width : touch.position.y / Screen.height;
				offset = Mathf.Clamp((touchAt - centre) / halfLength, -1f, 1f);
				break;
			}
		}
		Vector3 thumbPosition = thumb.transform.position;
		thumbPosition[axis] = centre + offset * halfLength;
		thumb.transform.position = thumbPosition;
		return offset;
	}
}
