/*
 * Picks a body texture for one of three cars from the color saved under _kCarColor and records the
 * chosen id under a key for that car. Car 1 keeps the saved color, car 2 takes the previous id and
 * car 3 the next one, wrapping within 1 to 6.
 */
using UnityEngine;

public class SelectedCarColor : MonoBehaviour {
		
    public Texture2D car_t_01_Tex2D;
	public Texture2D car_t_02_Tex2D;
	public Texture2D car_t_03_Tex2D;
	public Texture2D car_t_04_Tex2D;
	public Texture2D car_t_05_Tex2D;
	public Texture2D car_t_06_Tex2D;
	public int car_id;

	// Use this for initialization

	void Awake ()
	{
		int car_color = PlayerPrefs.GetInt("_kCarColor");
		// For example, a saved 1 gives car 2 the id 6 and car 3 the id 2, while a saved 6 gives
		// car 2 the id 5 and car 3 the id 1. A car_id other than 1 to 3 stores nothing.
		if(car_id == 1)
			PlayerPrefs.SetInt("_kBuggyIcon_Player",car_color);
		else if(car_id == 2)
		{
			if(car_color > 1)
				car_color = car_color-1;
			else
				car_color = 6;
			
			PlayerPrefs.SetInt("_kBuggyIcon_AI_B",car_color);
		}
		else if(car_id == 3)
		{
			if(car_color < 6)
				car_color = car_color+1;
			else
				car_color = 1;
			
			PlayerPrefs.SetInt("_kBuggyIcon_AI_C",car_color);
		}
		
		// The same texture goes to the first three materials, so the renderer needs at least
		// three. Ids outside 1 to 6 match no case and leave the materials unchanged.
		switch(car_color)
		{
		case 1:
			renderer.materials[0].mainTexture = car_t_01_Tex2D;
			renderer.materials[1].mainTexture = car_t_01_Tex2D;
			renderer.materials[2].mainTexture = car_t_01_Tex2D;
			break;
		case 2:
			renderer.materials[0].mainTexture = car_t_02_Tex2D;
			renderer.materials[1].mainTexture = car_t_02_Tex2D;
			renderer.materials[2].mainTexture = car_t_02_Tex2D;
			break;
		case 3:
			renderer.materials[0].mainTexture = car_t_03_Tex2D;
			renderer.materials[1].mainTexture = car_t_03_Tex2D;
			renderer.materials[2].mainTexture = car_t_03_Tex2D;
			break;
		case 4:
			renderer.materials[0].mainTexture = car_t_04_Tex2D;
			renderer.materials[1].mainTexture = car_t_04_Tex2D;
			renderer.materials[2].mainTexture = car_t_04_Tex2D;
			break;
		case 5:
			renderer.materials[0].mainTexture = car_t_05_Tex2D;
			renderer.materials[1].mainTexture = car_t_05_Tex2D;
			renderer.materials[2].mainTexture = car_t_05_Tex2D;
			break;
		case 6:
			renderer.materials[0].mainTexture = car_t_06_Tex2D;
			renderer.materials[1].mainTexture = car_t_06_Tex2D;
			renderer.materials[2].mainTexture = car_t_06_Tex2D;
			break;
			
		
		}

	}
}
