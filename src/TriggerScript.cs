using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On "FinishLine": each car that enters completes a lap, and a car that completes _kNumberOfLaps
/// laps finishes, placed in the order of finishing. In the AI race (scene 5) the finishers go on the
/// score board, which shows once the player is on it.
/// </summary>
[System.Serializable]
public class TriggerScript : MonoBehaviour
{
	public static bool finishedLap;
	
	/// <summary>
	/// Laps completed, by car name ("Car" is the player).
	/// </summary>
	public static Dictionary<string, int> laps = new Dictionary<string, int>();
	
	/// <summary>
	/// The cars that have finished, in the order of finishing.
	/// </summary>
	public static List<string> finishers = new List<string>();
	private int aiFinishers;
	
	public void Awake()
	{
		finishedLap = false;
		laps.Clear();
		finishers.Clear();
	}
	
	public void OnTriggerEnter(Collider other)
	{
		// The cars are the objects painted by SelectedCarColor: car_id 1 is the player, 2 and 3 the AI.
		SelectedCarColor car = other.GetComponent<SelectedCarColor>();
		if(car == null || finishers.Contains(other.gameObject.name))
			return;
		
		int carLaps;
		laps.TryGetValue(other.gameObject.name, out carLaps);
		laps[other.gameObject.name] = ++carLaps;
		if(carLaps < PlayerPrefs.GetInt("_kNumberOfLaps"))
			return;
		
		finish(other.gameObject.name, car.car_id);
		if(car.car_id == 1)
		{
			finishedLap = true;
		}
		else if(++aiFinishers == 2 && !finishers.Contains("Car"))
		{
			// Both AI cars are home first: the player goes on the board last and the game is over.
			finish("Car", 1);
			Car.gameOver = true;
		}
	}
	
	private void finish(string carName, int car_id)
	{
		finishers.Add(carName);
		if(Application.loadedLevel != 5)
			return;
		
		string[] iconKeys = { "_kBuggyIcon_Player", "_kBuggyIcon_AI_B", "_kBuggyIcon_AI_C" };
		ScoreBoard.testDisplay(carName, finishers.Count, car_id == 1, PlayerPrefs.GetInt(iconKeys[car_id - 1]));
		if(car_id == 1)
			ScoreBoard.canDrawGUI = true;
	}
}
