using UnityEngine;

/// <summary>
/// The player's car. Each frame it drives from the Car_Controls on its object: the throttle changes
/// its speed, the brake brings the speed towards 0, and the steer turns its heading while it moves.
/// </summary>
[System.Serializable]
public class Car : MonoBehaviour
{
	public static bool gameOver;
	
	public float acceleration = 10f;
	public float brakeDeceleration = 20f;
	public float maxSpeed = 30f;
	public float turnSpeed = 90f;
	
	private float speed;
	private Car_Controls controls;
	private Vector3 startPosition;
	private Quaternion startRotation;
	
	public void Awake()
	{
		// A new race starts with the game not over.
		gameOver = false;
	}
	
	public void Start()
	{
		controls = GetComponent<Car_Controls>();
		startPosition = transform.position;
		startRotation = transform.rotation;
	}
	
	public void Update()
	{
		if(controls.isBreakApplied())
			speed = Mathf.MoveTowards(speed, 0, brakeDeceleration * Time.deltaTime);
		else
			speed = Mathf.Clamp(speed + controls.updateThrottle() * acceleration * Time.deltaTime, -maxSpeed, maxSpeed);
		
		if(speed != 0)
			transform.rotation = Quaternion.Euler(0, controls.updateSteer() * turnSpeed * Time.deltaTime, 0) * transform.rotation;
		
		transform.position += transform.forward * speed * Time.deltaTime;
	}
	
	/// <summary>
	/// Sets the car upright, keeping its heading.
	/// </summary>
	public void FlipCar()
	{
		transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
	}
	
	/// <summary>
	/// Puts the car back where the race started, stopped.
	/// </summary>
	public void RePositionCar()
	{
		transform.position = startPosition;
		transform.rotation = startRotation;
		speed = 0;
	}
}
