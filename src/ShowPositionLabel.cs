using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On "Car_nameLabel": while enabled, shows the player's place: 1 plus the cars that have completed
/// more laps than the player or that finished before the player.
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
		int playerFinished = TriggerScript.finishers.IndexOf("Car");
		foreach(KeyValuePair<string, int> car in TriggerScript.laps)
		{
			int finished = TriggerScript.finishers.IndexOf(car.Key);
			if(car.Value > playerLaps || (finished >= 0 && finished < playerFinished))
				place++;
		}
		GUI.Label(new Rect(Screen.width / 2f - 50, 10, 100, 30), place.ToString(), labelStyle);
	}
}
