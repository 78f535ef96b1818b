using UnityEngine;

[System.Serializable]
public class IndicatingArrowScript : MonoBehaviour
{

	// Use this for initialization
	public void Start ()
	{
	
	}
	
	// Update is called once per frame
	public void Update ()
	{
		//Use this for Non Rotatory Arrows
		Vector3 targetDir = TriggerDirectioncheck.triggerPosition.TransformDirection(Vector3.forward);
		// y is zeroed so the arrow turns only in the horizontal plane toward the checkpoint.
		Vector3 directionToTarget = (TriggerDirectioncheck.triggerPosition.position - this.transform.position);
		
		directionToTarget.y = 0;
		
		// The checkpoint's own forward axis is used as the up hint for the rotation.
		transform.rotation = Quaternion.LookRotation(directionToTarget, targetDir);
	
	}
}
