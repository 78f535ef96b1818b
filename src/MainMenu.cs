/*
 * Runs the main menu as invisible GUI buttons drawn over menu textures. Each button hands control
 * to another component on the same object by enabling it and disabling this one: track selection,
 * settings, or the tutorial after a delay. isTextureShown blocks clicks while a handoff is
 * pending.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenu : MonoBehaviour {

	public GameObject plane;
	public GameObject go;
	
	public GameObject moreAppsByDormetorTexture;
	public GameObject newgameTexture;
	public GameObject optionTexture;
	public GameObject aboutTexture;
	public GameObject loadingTexture;
	
	private float sh, sw;
	
	private bool isTextureShown;
	
	public static bool isAnimate = false;

	// Use this for initialization
	public IEnumerator Start () {
	
		// Start waits one frame before initializing.
		yield return null;
		
		isAnimate = false;
		
		adjustBgMusic();
	
		Application.backgroundLoadingPriority = ThreadPriority.High;
		
		sh = Screen.height;
		sw = Screen.width;
		
		isTextureShown = true;
		
		moreAppsByDormetorTexture.GetComponent<GUITexture>().enabled = true;
		
	}
	
	public void OnGUI() {
		
		sh = Screen.height;
		sw = Screen.width;
	
		// start game
		if(GUI.Button (new Rect (sw/15f, sh/10f, sh/2.5f,sh/5f), string.Empty, GUIStyle.none))
		{
			if(isTextureShown)
			{	
				hideTexture();
			}
		}
		
		if(GUI.Button (new Rect (sw/15f, sh/2.5f, sh/2.5f,sh/5f), string.Empty, GUIStyle.none))
		{
			if(isTextureShown)
			{
				GetComponent<SettingsScript>().enabled = true;
				GetComponent<MainMenu>().enabled = false;
			}
		}
		
		if(GUI.Button (new Rect (sw/15f, sh/1.42f, sh/2.5f,sh/5f), string.Empty, GUIStyle.none))
		{
			if(isTextureShown)
			{	
				// hideAbout clears isTextureShown immediately, so further clicks during its
				// 0.8-second wait are ignored.
				StartCoroutine(hideAbout());
			}	
		}
		
		if(!isAnimate)
		{
			animateStart();
		}
		
		// Opens an external web page through Application.OpenURL.
		if(GUI.Button (new Rect (20f*sw/25f, sh/1.16f, sh/2.5f,sh/8), string.Empty, GUIStyle.none))
			Application.OpenURL("http://www.dormetor.example");
		
	}
	
	public void adjustBgMusic()
	{
		if(PlayerPrefs.HasKey("_kMusicVolume"))
			GameObject.Find("SceneAudio").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("_kMusicVolume");
		else
			GameObject.Find("SceneAudio").GetComponent<AudioSource>().volume = 1;
	}
	
	
	public IEnumerator hideAbout()
	{
		// A toggle, not an assignment; it relies on the flag being true when the button fires.
		isTextureShown = !isTextureShown;
		
		yield return new WaitForSeconds(0.8f);
		GetComponent<TutorialScript>().enabled = true;
		GetComponent<MainMenu>().enabled = false;
	}
	
	public void hideTexture()
	{
		//Hide
		newgameTexture.GetComponent<GUITexture>().enabled = false;
		optionTexture.GetComponent<GUITexture>().enabled = false;
		aboutTexture.GetComponent<GUITexture>().enabled = false;
		moreAppsByDormetorTexture.GetComponent<GUITexture>().enabled = false;
		
		//Toggle texture flag
		isTextureShown = !isTextureShown;
		
		GetComponent<TrackSelectionScript>().enabled = true;
		GetComponent<MainMenu>().enabled = false;
	}
	
	public void animateStart()
	{
		// Re-enables the menu buttons the first time OnGUI runs while the static flag is false.
		isAnimate = true;
		isTextureShown = true;
	}
}
