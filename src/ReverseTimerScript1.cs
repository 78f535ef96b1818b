using UnityEngine;
using System.Collections;

[System.Serializable]
public class ReverseTimerScript1 : MonoBehaviour {

	
	public float minsToCount;
	public float secondsToCount;
	
	private bool show;
	
	private float sec;
	private float mins;
	private int hundredths;
	private int wholeSeconds;
	
	// Use this for initialization
	public void Start ()
	{
		mins = minsToCount;
		// sec counts up from 59 - secondsToCount, and 59 - sec is shown; for example
		// secondsToCount 30 starts the display at 30.
		sec = 59 - secondsToCount;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// A new coroutine starts every frame; once show is set, each one advances the time in the
		// same frame, so the time advances once a frame.
		StartCoroutine(startTimer());
	}
	
	public IEnumerator startTimer()
	{
		if(!show)
		{
			// Only the first three seconds are held back; of the coroutines queued during that wait,
			// only the first to resume ticks.
			yield return new WaitForSeconds(3);	
			if(show)
				yield break;
			show = true;
			
			if(!TriggerScript.finishedLap && !Car.gameOver)
			{
				sec += Time.deltaTime;
				
				R_Convert_Secs_To_Format_MMSSMM(sec);
			}
			
		}
		else
		{
			if(!TriggerScript.finishedLap && !Car.gameOver)
			{
				sec += Time.deltaTime;
				
				R_Convert_Secs_To_Format_MMSSMM(sec);
			}
		}
	}
	
	
	
	public void R_Convert_Secs_To_Format_MMSSMM(float seconds)
	{
	
		// Past 59 with minutes left, a minute is taken and the seconds start again from 59.
		if(sec >= 59 && mins != 0)
		{
			mins -= 1;
			sec = 0;
		}
		
		wholeSeconds = (int)sec;
		hundredths = (int)(100 * (sec - wholeSeconds));
		
		// At zero minutes the clock clamps, so it reads 00:00:00, the value Car_Controls checks
		// for.
		if (59 - sec < 0)
		{
			sec = 59;
			hundredths = 100;
		}
		
	    string strMinutes;
	    string strSeconds;
		string strHundredths;
		
		if(mins < 10)
	  		strMinutes = "0" + mins.ToString("F0");
		else
			strMinutes = mins.ToString("F0");
		
		if(59 - sec < 10)
	  		strSeconds = "0" + ((int)(59 - sec)).ToString();
		else
			strSeconds = ((int)(59 - sec)).ToString();
		
		if((100 - hundredths) < 10)
	  		strHundredths = "0" + (100-hundredths).ToString("F0");
		else
			strHundredths = (100-hundredths).ToString("F0");
	    
	    guiText.text = strMinutes + ":" + strSeconds + ":" + strHundredths;
	
	}
	
}
