/*
 * Runs a car color picker screen. A window with left and right arrows steps an index from 0 to 3,
 * paints the object named Body with the matching texture and saves the index under _kCarColor.
 * Start resets that saved value, applies the stored music volume and places the plane and the car.
 * Back loads the main menu. Done disables the picker, destroys several scene objects after one
 * second and loads the driving level after two.
 */
using UnityEngine;
using System.Collections;


public class SelectionColorManager : MonoBehaviour
{
	public GameObject plane;
	public GameObject carGameObject;
	public Texture2D redTexture;
	public Texture2D blueTexture;
	public Texture2D greenTexture;
	public Texture2D yellowTexture;
	private int carColor_int;
	public GUIStyle customGuiStyleWindow;
	public GUIStyle customGuiStyleBackButton;
	public GUIStyle customGuiStyleDoneButton;
	public GUIStyle rightBtnStyle;
	public GUIStyle leftBtnStyle;
	public float tutorialLeftButtonAlpha;
	public float tutorialRightButtonAlpha;
	
	
	
    // Use this for initialization
    void Start()
    {
		carColor_int = 0;
		PlayerPrefs.SetInt("_kCarColor",carColor_int);
		adjustBgMusic();
		
		Application.backgroundLoadingPriority=ThreadPriority.High;
		plane.transform.position = new Vector3(0.2f,plane.transform.position.y,plane.transform.position.z);
		plane.transform.position = new Vector3(plane.transform.position.x,-1.4f,plane.transform.position.z);
		
		// Each assignment changes one axis and keeps the others, leaving the car at (3.54, 3.709,
		// -3.72).
		carGameObject.transform.position = new Vector3(3.54f,carGameObject.transform.position.y,carGameObject.transform.position.z);
		
		carGameObject.transform.position = new Vector3(carGameObject.transform.position.x,3.709f,carGameObject.transform.position.z);
		
		carGameObject.transform.position = new Vector3(carGameObject.transform.position.x,carGameObject.transform.position.y,-3.72f);
		
		
    }
	
    void OnGUI()
    {
		// GUI coordinates are laid out for a 480 × 320 screen and scaled to the real one. On 960 ×
		// 640 both factors are 2, so the window at (90, 35) appears at (180, 70).
		float xScale = Screen.width/480.0f;
		float yScale = Screen.height/320.0f;
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(xScale, yScale, 1));
		
		GUI.Window(0, new Rect(90, 35, 320, 100), DoMyWindow,"",customGuiStyleWindow);
		// Disabling this component first stops further OnGUI calls, so Back cannot start a second
		// load while the menu loads.
		if(GUI.Button( new Rect(16, 16, 55, 70),"Back",customGuiStyleBackButton))
		{
			(gameObject.GetComponent(typeof(SelectionColorManager)) as SelectionColorManager).enabled = false;
			Application.LoadLevelAsync("2_main_menu");
		}
		if(GUI.Button( new Rect(16,240, 55, 70),"Done",customGuiStyleDoneButton))
		{
				
				loadingAnimation();
		}
		
    }
	
	void DoMyWindow(int windowID) {
		
		if(windowID == 0)
		{
			GUI.Label(new Rect(143,35, 48, 24)," Color ");
			Color c = GUI.color;
			c.a = 1.0f;
			GUI.color = c;
			
			// This runs on every GUI pass, so the texture and the saved color track the current
			// index.
			switch(carColor_int)
			{
				case 0:
					GameObject.Find("Body").renderer.material.mainTexture = redTexture;
					PlayerPrefs.SetInt("_kCarColor",0);
					break;
				case 1:
					GameObject.Find("Body").renderer.material.mainTexture = blueTexture;
					PlayerPrefs.SetInt("_kCarColor",1);
					break;
				case 2:
					GameObject.Find("Body").renderer.material.mainTexture = greenTexture;
					PlayerPrefs.SetInt("_kCarColor",2);
					break;
				case 3:
					GameObject.Find("Body").renderer.material.mainTexture = yellowTexture;
					PlayerPrefs.SetInt("_kCarColor",3);
					break;
			}
			
			// The arrow that cannot move further is dimmed to alpha 0.2: the left one at index 0
			// and the right one at index 3.
			if(carColor_int == 0)
			{
				tutorialLeftButtonAlpha = 0.2f;
				tutorialRightButtonAlpha = 1;
			}
			else if(carColor_int == 3)
			{
				tutorialLeftButtonAlpha = 1;
				tutorialRightButtonAlpha = 0.2f;
			}
			else
			{
				tutorialLeftButtonAlpha = 1;
				tutorialRightButtonAlpha = 1;
			
			}
			
			// GUI Buttons Right arrow
			Color guiRight = GUI.color;
			guiRight.a = tutorialRightButtonAlpha;
			GUI.color = guiRight;
			// These checks clamp the index to 0 to 3, matching the four cases above.
			if(GUI.Button(new Rect(210,15,50,64),"",rightBtnStyle))
			{
				if(carColor_int < 3)
					carColor_int++;
			}
			
			Color guiLeft = GUI.color;
			guiLeft.a = tutorialLeftButtonAlpha;
			GUI.color = guiLeft;
			if(GUI.Button(new Rect(70,15,50,64),"",leftBtnStyle))
			{
				if(carColor_int >0)
				carColor_int--;
			}
			
		}
	}
	
	public void adjustBgMusic()
	{
		// A saved volume takes precedence; without the key the music plays at full volume.
		if(PlayerPrefs.HasKey("_kMusicVolume"))
			GameObject.Find("SceneAudio").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("_kMusicVolume");
		else
			GameObject.Find("SceneAudio").GetComponent<AudioSource>().volume = 1;
	}
	
	/// <summary>
	/// Both coroutines start together, so objects are destroyed after 1 s and the next level starts
	/// loading after 2 s.
	/// </summary>
	public void loadingAnimation()
	{
		StartCoroutine("gotoLevel");
		StartCoroutine(destroyObjects());
	}
	
	public IEnumerator gotoLevel()
	{
		(gameObject.GetComponent(typeof(SelectionColorManager))as SelectionColorManager).enabled = false;
		yield return new WaitForSeconds(2);
		Application.LoadLevelAsync("3_SAFE-DRIVE");
	}
	public IEnumerator destroyObjects()
	{
		yield return new WaitForSeconds(1);
		Destroy(GameObject.Find("catamount"));
		Destroy(GameObject.Find("Point light"));
		Destroy(GameObject.Find("Directional light"));
		Destroy(GameObject.Find("Spotlight"));
		Destroy(GameObject.Find("Plane"));
	}
}
