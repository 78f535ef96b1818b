using UnityEngine;

/// <summary>
/// On "Car_nameLabel": while enabled, shows the player's place: 1 plus the cars that have completed
/// more laps than the player.
/// </summary>
[System.Serializable]
public class ShowPositionLabel : MonoBehaviour
{
	public GUIStyle labelStyle;
	
	public void OnGUI()
	{
		int playerLaps;
		TriggerScript.laps.TryGetValue("Car", out playerLaps);
		
		int place = 1;
		foreach(int carLaps in TriggerScript.laps.Values)
		{
			if(carLaps > playerLaps)
				place++;
		}
		GUI.Label(new Rect(Screen.width / 2f - 50, 10, 100, 30), place.ToString(), labelStyle);
	}
}
