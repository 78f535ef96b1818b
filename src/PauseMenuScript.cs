/*
 * Draws the pause menu with resume, options and exit buttons in a 480x320 layout scaled to the
 * screen. OnGUI starts thePauseMenu as a coroutine on every GUI pass. Resume restores the time
 * scale and re-enables NewGame and Car. Options hands control to OptionsScript, and exit loads
 * scene index 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {
    public Texture2D ttexture;
    public GUIStyle customGuiStyle_resume, customGuiStyle_options, customGuiStyle_exit;
   
    private bool isAndroid;
    // Called when the script instance is being loaded
    public virtual void Start() {
        isAndroid = false;
        checkPlatform();
    }
    //Check platform to choose the menu layout
    public virtual void checkPlatform() {
        if(PlayerPrefs.HasKey("_kIsPlayerAndroid"))
            if(PlayerPrefs.GetInt("_kIsPlayerAndroid") == 1)
                isAndroid = true;
            else
                isAndroid = false;
    }
   
    //PauseMenu interface
    public virtual IEnumerator thePauseMenu() {
        // On Android, the button column moves 300 units right, to x 320 of the 480-wide layout.
        if(isAndroid) {
            int addX = 300;
            if(GUI.Button(new Rect(20 + addX, 0, 135, 135), string.Empty, customGuiStyle_resume)) {
                // Time scale is set back to 1 before gameplay components are re-enabled. Disabling
                // this component then stops the menu from being drawn.
                Time.timeScale = 1.0f;
                GameObject.Find("_ScriptsObject").GetComponent<NewGame>().enabled = true;
                GameObject.Find("Car").GetComponent<Car>().enabled = true;
                GameObject.Find("_ScriptsObject").GetComponent<PauseMenuScript>().enabled = false;
            }
            if(GUI.Button(new Rect(20 + addX, 90, 135, 135), string.Empty, customGuiStyle_options)) {
                // This is the reverse of OptionsScript.done: each click enables exactly one of the
                // two menus.
                GameObject.Find("_ScriptsObject").GetComponent<OptionsScript>().enabled = true;
                GameObject.Find("_ScriptsObject").GetComponent<PauseMenuScript>().enabled = false;
            }
            if(GUI.Button(new Rect(20 + addX, 180, 135, 135), string.Empty, customGuiStyle_exit)) {
                // Time scale persists across scene loads, so it is reset here so that scene 3 does
                // not start frozen.
                Time.timeScale = 1.0f;
                Application.LoadLevel(3);
                // The yield makes this method an iterator, which is required for it to be passed
                // to StartCoroutine.
                yield return new WaitForSeconds(1.0f);
            }
        }
        else {
            if(GUI.Button(new Rect(20, 0, 135, 135), string.Empty, customGuiStyle_resume)) {
                Time.timeScale = 1.0f;
                GameObject.Find("_ScriptsObject").GetComponent<NewGame>().enabled = true;
                GameObject.Find("Car").GetComponent<Car>().enabled = true;
                GameObject.Find("_ScriptsObject").GetComponent<PauseMenuScript>().enabled = false;
            }
            if(GUI.Button(new Rect(20, 90, 135, 135), string.Empty, customGuiStyle_options)) {
                GameObject.Find("_ScriptsObject").GetComponent<OptionsScript>().enabled = true;
                GameObject.Find("_ScriptsObject").GetComponent<PauseMenuScript>().enabled = false;
            }
            if(GUI.Button(new Rect(20, 180, 135, 135), string.Empty, customGuiStyle_exit)) {
                Time.timeScale = 1.0f;
                // Unlike the Android branch, exiting here also pauses MediaPlayerBinding playback.
                MediaPlayerBinding.mediaPlayerPause();
                Application.LoadLevel(3);
                yield return new WaitForSeconds(1.0f);
            }
        }
    }

    public virtual void OnGUI() {
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), ttexture);
        float scalex = Screen.width / 480.0f;
        float scaley = Screen.height / 320.0f;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scalex, scaley, 1));
                // Code up to the first yield runs immediately inside this call. The buttons are
                // therefore handled within the current GUI pass and under the matrix set above.
                StartCoroutine(thePauseMenu());
    }
}
