using UnityEngine;

/// <summary>
/// On "Car": the checkpoints in track order and the next one to enter. Entering the next one moves
/// on to the following (after the last, the first); entering any other shows "Wrong Way", which
/// RaycastScript clears once the car faces the next one again.
/// </summary>
[System.Serializable]
public class TriggerDirectioncheck : MonoBehaviour
{
	public Transform[] checkpoints;
	
	public static Transform triggerPosition;
	public static string nextTriggerName;
	
	private int nextIndex;
	
	public void Awake()
	{
		setNextCheckpoint(0);
	}
	
	public void OnTriggerEnter(Collider other)
	{
		int index = System.Array.IndexOf(checkpoints, other.transform);
		if(index < 0)
			return;
		
		if(index == nextIndex)
			setNextCheckpoint((nextIndex + 1) % checkpoints.Length);
		else
			GameObject.Find("WrongWayText").GetComponent<GUIText>().text = "Wrong Way";
	}
	
	public void resetOnFall()
	{
		setNextCheckpoint(0);
		GameObject.Find("WrongWayText").GetComponent<GUIText>().text = string.Empty;
	}
	
	private void setNextCheckpoint(int index)
	{
		nextIndex = index;
		triggerPosition = checkpoints[index];
		nextTriggerName = triggerPosition.gameObject.name;
	}
}
