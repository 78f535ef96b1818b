/*
 * Resets the car when this object collides with an object named GameEndPlane. The reset flips the
 * car, repositions it, and then calls resetOnFall on the Car object's TriggerDirectioncheck.
 */
using UnityEngine;

[System.Serializable]
public class CarResetScript : MonoBehaviour {

	
	private Car carScript;
	
	// Use this for initialization
	public void Start ()
	{
		carScript = (Car) GameObject.Find("Car").GetComponent(typeof(Car));
	}
	
	public void OnCollisionEnter(Collision theCollision)
	{
		if(theCollision.gameObject.name == "GameEndPlane")
			ResetCar();
	}
	
	public void ResetCar()
	{
		carScript.FlipCar();
		carScript.RePositionCar();
		
		GameObject.Find ("Car").GetComponent<TriggerDirectioncheck>().resetOnFall();
	}
	
	
	
}
