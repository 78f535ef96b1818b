/*
 * Shows a three-row results table whose rows are kept in PlayerPrefs under indexed keys such as
 * names0, blink0 and color_id0. The static testDisplay writes one entry at the next free index and
 * reorders the stored entries by their positions value, so callers need no reference to the
 * component. Once canDrawGUI is true, OnGUI reads slots 0 to 2 on every GUI pass and draws a name,
 * a place number and a car icon for each row. The Flash coroutine, started in Start, toggles
 * display and the highlight texture, which makes rows stored with a blink flag of 1 flash.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class ScoreBoard : MonoBehaviour
{
	
	static int i,j;
	/// <summary>
	/// Selects the highlight frame Flash assigns next: 1 picks FlashFrameOne and 2 picks two. Start
	/// sets it to 1.
	/// </summary>
	int flashFrame;
	static int tempBlink;
	static int tempPos;
	static int numberOfPlayer;
	/// <summary>
	/// Holds the next free slot index for testDisplay. Start resets it to 0, so entries written
	/// after a scene start overwrite slots from 0 upward.
	/// </summary>
	public static int countPrefs;
	public int [] positions;
	float sw;
	float sh;
	static float tempTime;
  	public static float[] oldTime;
	/// <summary>
	/// These four values are divisors of the screen height that give the top of the header band and
	/// of the three rows. OnGUI picks one set of them by screen width.
	/// </summary>
	float yposOthers1;
	float yposOthers2;
	float yposOthers3;
	float yposOthers4;
	static bool isPosition;
	static bool isTime;
	/// <summary>
	/// Says whether blinking rows are currently visible. Flash flips it every half second.
	/// </summary>
	bool display;
	public GUIStyle alignLeft;
	public GUIStyle alignCenter;
	public GUIStyle alignRight;
	public GUIStyle title1_GUI;
	public GUIStyle title2_GUI;
	public GUIStyle title3_GUI;
	public Texture2D BackgroundTexture;
	public Texture2D titleRow_bgColor_Tex2D;
	public Texture2D posOthers_Tex2D;
	public Texture2D animate_Tex2D;
	public Texture2D FlashFrameOne;
	public Texture2D two;
	public static string[] names;
	static string tempName;
	/// <summary>
	/// Gates all drawing in OnGUI. Start clears it, so the board stays hidden until something sets
	/// it to true.
	/// </summary>
	public static bool canDrawGUI = false;
	/// <summary>
	/// Holds the last instance that ran Start, so static code can reach it.
	/// </summary>
	public static ScoreBoard obj_SB;

	public Texture2D car_t_1_Tex2D;
	public Texture2D car_t_2_Tex2D;
	public Texture2D car_t_3_Tex2D;
	public Texture2D car_t_4_Tex2D;
	public Texture2D car_t_5_Tex2D;
	public Texture2D car_t_6_Tex2D;
	public int tempInt;
	static int tempColor;
	public static int[] color_id;

	/// <summary>
	/// Icons drawn beside rows one to three. OnGUI reassigns them from the stored color id before
	/// each draw.
	/// </summary>
	Texture2D icon_carThatCameFirst;
	Texture2D icon_carThatCameSecond;
	Texture2D icon_carThatCameThird;
	
	string[] k1;
	string[] str;
	
		
	/// <summary>
	/// Static fields outlive a single instance, so Start resets the counters and flags before Flash
	/// begins. testDisplay only reorders entries while isPosition is true, which is set here.
	/// </summary>
	void Start()
	{
		icon_carThatCameFirst = car_t_4_Tex2D;
		icon_carThatCameSecond = car_t_4_Tex2D;
		icon_carThatCameThird = car_t_4_Tex2D;

		obj_SB = this;
		canDrawGUI = false;
		numberOfPlayer = 0;
		countPrefs = 0;
		flashFrame = 1;
		str = new string[3]{"","",""};
		display = true;
		isPosition = true;
		isTime = false;
		i = 0;
		StartCoroutine("Flash");
	}	
	
	/// <summary>
	/// Maps a color id from 1 to 6 to the matching car texture. Any other value yields null,
	/// including the 0 that PlayerPrefs.GetInt returns for a missing key.
	/// </summary>
	Texture2D obtainIcon(int color_int)
	{
		
		switch (color_int) {
		case 1:
				return car_t_1_Tex2D;
		case 2:
				return car_t_2_Tex2D; 
		case 3: 
				return car_t_3_Tex2D; 
		case 4: 
				return car_t_4_Tex2D; 
		case 5: 
				return car_t_5_Tex2D; 
		case 6: 
				return car_t_6_Tex2D; 
		}
		return null;
	}
	
	void OnGUI()
	{
		if(canDrawGUI)
		{
			// Sizes are read on every call, so the layout follows changes in resolution.
			sw=Screen.width;
			sh=Screen.height;
			
			// Widths of 960 or more use larger divisors, which moves the rows up. With sh = 640,
			// row one starts at 640 / 2.6 ≈ 246 instead of 640 / 2.5 = 256.
			if(sw >= 960)
			{
				yposOthers1 = 4.7f;
				yposOthers2 = 2.6f;
				yposOthers3 = 1.94f;
				yposOthers4 = 1.56f;
			}
			else
			{
				yposOthers1 = 4.15f;
				yposOthers2 = 2.5f;
				yposOthers3 = 1.77f;
				yposOthers4 = 1.43f;
			}
			

			

			
			// Draws the header band behind the column titles, with its top at sh / yposOthers1.
			GUI.DrawTexture(new Rect(sw/7,sh/yposOthers1,sw/1.39f,sh/8),titleRow_bgColor_Tex2D);

			GUI.Label(new Rect(sw/6.3f,sh/4.26f,sw/3,sw/6),"Name",title1_GUI);
			
				GUI.Label(new Rect(sw/2.7f,sh/4.26f,sw/3,sw/6),"Position",title2_GUI);
			
			// A row stored with blink 1 alternates every half second between two states: the
			// highlight texture with its text and icon, and only empty labels. Rows stored with
			// any other blink value are always drawn on posOthers_Tex2D.
			if(PlayerPrefs.GetInt("blink0") == 1)
			{
				if(display)
				{
					if(sw >= 960)
					{
						GUI.DrawTexture(new Rect(sw/7,sh/yposOthers2,sw/1.39f,sh/12),animate_Tex2D);
						GUI.Label(new Rect(sw/6.3f,sh/2.5f,sw/3,sh/8),PlayerPrefs.GetString("names0"),alignLeft);
							GUI.Label(new Rect(sw/2.7f,sh/2.5f,sw/3,sh/8),"1",alignCenter);
					}
					else
					{
						GUI.DrawTexture(new Rect(sw/7,sh/yposOthers2,sw/1.39f,sh/12),animate_Tex2D);
						GUI.Label(new Rect(sw/6.3f,sh/2.5f,sw/3,sh/8),PlayerPrefs.GetString("names0"),alignLeft);
							GUI.Label(new Rect(sw/2.7f,sh/2.5f,sw/3,sh/8),"1",alignCenter);
					}

					// The icon is looked up again on every pass, so a color id changed in
					// PlayerPrefs shows on the next repaint.
					tempInt = PlayerPrefs.GetInt("color_id0");
					icon_carThatCameFirst = obtainIcon(tempInt);
					GUI.DrawTexture(new Rect(sw/1.3f,sh/yposOthers2,sw/16,sw/20), icon_carThatCameFirst);
				}
				else
				{
					if(sw >= 960)
					{
						GUI.Label(new Rect(sw/6.1f,sh/2.5f,sw/3,sh/8),"",alignLeft);
							GUI.Label(new Rect(sw/2.7f,sh/2.5f,sw/3,sh/8),"",alignCenter);
					}
					else
					{
						GUI.Label(new Rect(sw/6.3f,sh/2.5f,sw/3,sh/8),"",alignLeft);
							GUI.Label(new Rect(sw/2.7f,sh/2.5f,sw/3,sh/8),"",alignCenter);
					}
				}
			}
			else
			{
				if(sw >= 960)
				{
					GUI.DrawTexture(new Rect(sw/7,sh/yposOthers2,sw/1.39f,sh/12),posOthers_Tex2D);
					GUI.Label(new Rect(sw/6.3f,sh/2.5f,sw/3,sh/8),PlayerPrefs.GetString("names0"),alignLeft);
						GUI.Label(new Rect(sw/2.7f,sh/2.5f,sw/3,sh/8),"1",alignCenter);
				}
				else
				{
					GUI.DrawTexture(new Rect(sw/7,sh/yposOthers2,sw/1.39f,sh/12),posOthers_Tex2D);
					GUI.Label(new Rect(sw/6.3f,sh/2.5f,sw/3,sh/8),PlayerPrefs.GetString("names0"),alignLeft);
						GUI.Label(new Rect(sw/2.7f,sh/2.5f,sw/3,sh/8),"1",alignCenter);
				}

				tempInt = PlayerPrefs.GetInt("color_id0");
				icon_carThatCameFirst = obtainIcon(tempInt);
				GUI.DrawTexture(new Rect(sw/1.3f,sh/yposOthers2,sw/16,sw/20), icon_carThatCameFirst);
			}
			
			// The second row follows the same scheme using slot 1. Its labels sit 20 pixels below
			// mid-screen, for example at 340 when sh = 640.
			if(PlayerPrefs.GetInt("blink1") == 1)
			{
				if(display)
				{
					if(sw >= 960)
					{
						GUI.DrawTexture(new Rect(sw/7,sh/yposOthers3,sw/1.39f,sh/12),animate_Tex2D);
						GUI.Label(new Rect(sw/6.3f,sh/2+20,sw/3,sh/8),PlayerPrefs.GetString("names1"),alignLeft);
							GUI.Label(new Rect(sw/2.7f,sh/2+20,sw/3,sh/8),"2",alignCenter);
					}
					else
					{
						GUI.DrawTexture(new Rect(sw/7,sh/yposOthers3,sw/1.39f,sh/12),animate_Tex2D);
						GUI.Label(new Rect(sw/6.3f,sh/2+20,sw/3,sh/8),PlayerPrefs.GetString("names1"),alignLeft);
							GUI.Label(new Rect(sw/2.7f,sh/2+20,sw/3,sh/8),"2",alignCenter);
					}

					tempInt = PlayerPrefs.GetInt("color_id1");
					icon_carThatCameSecond = obtainIcon(tempInt);
					GUI.DrawTexture(new Rect(sw/1.3f,sh/yposOthers3,sw/16,sw/20), icon_carThatCameSecond);
				}
				else
				{
					if(sw >= 960)
					{
						GUI.Label(new Rect(sw/6.3f,sh/2+20,sw/3,sh/8),"",alignLeft);
							GUI.Label(new Rect(sw/2.7f,sh/2+20,sw/3,sh/8),"",alignCenter);
					}
					else
					{
						GUI.Label(new Rect(sw/6.3f,sh/2+20,sw/3,sh/8),"",alignLeft);
							GUI.Label(new Rect(sw/2.7f,sh/2+20,sw/3,sh/8),"",alignCenter);
					}
				}
			}
			else
			{
				if(sw >= 960)
				{
					GUI.DrawTexture(new Rect(sw/7,sh/yposOthers3,sw/1.39f,sh/12),posOthers_Tex2D);
					GUI.Label(new Rect(sw/6.3f,sh/2+20,sw/3,sh/8),PlayerPrefs.GetString("names1"),alignLeft);
						GUI.Label(new Rect(sw/2.7f,sh/2+20,sw/3,sh/8),"2",alignCenter);
				}
				else
				{
					GUI.DrawTexture(new Rect(sw/7,sh/yposOthers3,sw/1.39f,sh/12),posOthers_Tex2D);
					GUI.Label(new Rect(sw/6.3f,sh/2+20,sw/3,sh/8),PlayerPrefs.GetString("names1"),alignLeft);
						GUI.Label(new Rect(sw/2.7f,sh/2+20,sw/3,sh/8),"2",alignCenter);
				}

				tempInt = PlayerPrefs.GetInt("color_id1");
				icon_carThatCameSecond = obtainIcon(tempInt);
				GUI.DrawTexture(new Rect(sw/1.3f,sh/yposOthers3,sw/16,sw/20), icon_carThatCameSecond);
			}
			
			// The third row uses slot 2. Its labels sit at sh / 1.6 + 20, which is 420 when sh =
			// 640.
			if(PlayerPrefs.GetInt("blink2") == 1)
			{
				if(display)
				{
					if(sw >= 960)
					{
						GUI.DrawTexture(new Rect(sw/7,sh/yposOthers4,sw/1.39f,sh/12),animate_Tex2D);
						GUI.Label(new Rect(sw/6.3f,sh/1.6f+20,sw/3,sh/8),PlayerPrefs.GetString("names2"),alignLeft);
							GUI.Label(new Rect(sw/2.7f,sh/1.6f+20,sw/3,sh/8),"3",alignCenter);
					}
					else
					{
						GUI.DrawTexture(new Rect(sw/7,sh/yposOthers4,sw/1.39f,sh/12),animate_Tex2D);
						GUI.Label(new Rect(sw/6.3f,sh/1.6f+20,sw/3,sh/8),PlayerPrefs.GetString("names2"),alignLeft);
							GUI.Label(new Rect(sw/2.7f,sh/1.6f+20,sw/3,sh/8),"3",alignCenter);
					}

					tempInt = PlayerPrefs.GetInt("color_id2");
					icon_carThatCameThird = obtainIcon(tempInt);
					GUI.DrawTexture(new Rect(sw/1.3f,sh/yposOthers4,sw/16,sw/20), icon_carThatCameThird);
				}
				else
				{
					if(sw >= 960)
					{
						GUI.Label(new Rect(sw/6.3f,sh/1.6f+20,sw/3,sh/8),"",alignLeft);
							GUI.Label(new Rect(sw/2.7f,sh/1.6f+20,sw/3,sh/8),"",alignCenter);
					}
					else
					{
						GUI.Label(new Rect(sw/6.3f,sh/1.6f+20,sw/3,sh/8),"",alignLeft);
							GUI.Label(new Rect(sw/2.7f,sh/1.6f+20,sw/3,sh/8),"",alignCenter);
					}
				}
			}
			else
			{
				if(sw >= 960)
				{
					GUI.DrawTexture(new Rect(sw/7,sh/yposOthers4,sw/1.39f,sh/12),posOthers_Tex2D);
					GUI.Label(new Rect(sw/6.3f,sh/1.6f+20,sw/3,sh/8),PlayerPrefs.GetString("names2"),alignLeft);
						GUI.Label(new Rect(sw/2.7f,sh/1.6f+20,sw/3,sh/8),"3",alignCenter);
				}
				else
				{
					GUI.DrawTexture(new Rect(sw/7,sh/yposOthers4,sw/1.39f,sh/12),posOthers_Tex2D);
					GUI.Label(new Rect(sw/6.3f,sh/1.6f+20,sw/3,sh/8),PlayerPrefs.GetString("names2"),alignLeft);
						GUI.Label(new Rect(sw/2.7f,sh/1.6f+20,sw/3,sh/8),"3",alignCenter);
				}

				tempInt = PlayerPrefs.GetInt("color_id2");
				icon_carThatCameThird = obtainIcon(tempInt);
				GUI.DrawTexture(new Rect(sw/1.3f,sh/yposOthers4,sw/16,sw/20), icon_carThatCameThird);
			}
			
            return;
        }
		
		
	}
		
	/// <summary>
	/// Stores one result in slot countPrefs and then reorders slots 0 to countPrefs. Name,
	/// position, blink and color are swapped together, so the four keys of a slot stay matched. The
	/// comparison uses &lt;=, so slots with equal positions are swapped too.
	/// </summary>
	public static void testDisplay(string name,int pos,bool isblink, int color_id)
	{
		numberOfPlayer++;
		PlayerPrefs.SetString("names"+countPrefs,name);
		PlayerPrefs.SetInt("positions"+countPrefs,pos);
		PlayerPrefs.SetInt("color_id"+countPrefs,color_id);

		// The flag is stored as 1 or 0 because PlayerPrefs has no boolean type.
		if(isblink == true)
			PlayerPrefs.SetInt("blink"+countPrefs,1);
		else if(isblink == false)
			PlayerPrefs.SetInt("blink"+countPrefs,0);
		
		// For each m up to the new slot and each n below countPrefs, slot m trades places with
		// slot n when its position is not greater. For example, slot 0 holds position 3 and this
		// call stores position 1 in slot 1. At m = 1, n = 0 the test 1 <= 3 holds, so position 1
		// moves to slot 0. When countPrefs is 0 the inner loop does not run.
		for(int m=0;m<=countPrefs;m++)
		{
			for(int n=0;n<countPrefs;n++)
			{
				if(isPosition)
				{
					if(PlayerPrefs.GetInt("positions"+m) <= PlayerPrefs.GetInt("positions"+n) )
					{
					tempPos =  PlayerPrefs.GetInt("positions"+m);
					PlayerPrefs.SetInt("positions"+m,PlayerPrefs.GetInt("positions"+n)); 
					PlayerPrefs.SetInt("positions"+n,tempPos);
					tempName = PlayerPrefs.GetString("names"+m);
					PlayerPrefs.SetString("names"+m,PlayerPrefs.GetString("names"+n)); 
					PlayerPrefs.SetString("names"+n,tempName);
					
					tempBlink = PlayerPrefs.GetInt("blink"+m);
					PlayerPrefs.SetInt("blink"+m,PlayerPrefs.GetInt("blink"+n)); 
					PlayerPrefs.SetInt("blink"+n,tempBlink);
					
						tempColor = PlayerPrefs.GetInt("color_id"+m);
					PlayerPrefs.SetInt("color_id"+m,PlayerPrefs.GetInt("color_id"+n)); 
					PlayerPrefs.SetInt("color_id"+n,tempColor);
						
					}
				}
				
			}
		}
		// The counter is advanced only after the loops, so they cover the new slot as m =
		// countPrefs.
		countPrefs++;
	}
	/// <summary>
	/// Runs for the component's lifetime in one-second cycles. At 0.5 s the rows show and the
	/// highlight switches frame, and at 1.0 s the rows hide. Each visible phase therefore uses the
	/// opposite frame from the one before.
	/// </summary>
	public IEnumerator Flash()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5F);
			display = true;
			
			if(flashFrame == 1)
			{
				animate_Tex2D = FlashFrameOne;
				flashFrame = 2;
			}
			else if(flashFrame == 2)
			{
				animate_Tex2D = two;
				flashFrame = 1;
			}
			yield return new WaitForSeconds(0.5F);
			display = false;
			
		}
		
	}

}
