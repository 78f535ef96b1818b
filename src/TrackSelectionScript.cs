/*
 * Runs a step-by-step pre-race menu with Unity's immediate-mode GUI, drawing one of four windows
 * (track, timer mode, laps, car colour) chosen by the win* flags. Start opens the timer-mode
 * window; confirming there leads to the laps window in mode 0 and straight to the colour window
 * otherwise, and the Back button walks the same path in reverse. Every frame a window is drawn,
 * its current choice is written to PlayerPrefs, so the stored values always match what is on
 * screen. The Done button, shown only with the colour window, hides the menu scene and starts an
 * asynchronous level load chosen by the timer mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class TrackSelectionScript : MonoBehaviour {
    /// <summary>
    /// Sets the lap count to 1, the lowest value the lap window's arrows allow; Start sets it to 1
    /// again.
    /// </summary>
    public TrackSelectionScript() {
        lapControl_int = 1;
    }
    //
    // Declare public texture vars
    //
    public Texture2D blackTexture;
    public Texture2D greenTexture;
    public Texture2D greyTexture;
    public Texture2D orangeTexture;
    public Texture2D whiteTexture;
    public Texture2D yellowTexture;
    public GUIStyle customGuiStyleWindow_mode;
    public GUIStyle customGuiStyleWindow_lap;
    public GUIStyle customGuiStyleWindow_color;
    public GUIStyle customGuiStyleBackButton;
    public GUIStyle rightBtnStyle;
    public GUIStyle leftBtnStyle;
    public GUIStyle customGuiStyleDoneButton;
    public Texture2D timer1;
    public Texture2D timer2;
    public Texture2D raceMode_tex2D;
    //
    // Booleans
    //
    bool skipLapSelection;
    // for laps gui window selection
    public Texture2D lap1_Tex2D;
    public Texture2D lap2_Tex2D;
    public Texture2D lap3_Tex2D;
    /// <summary>
    /// Ranges kept by the arrow handlers: timer 0..2, laps 1..3, colour 1..6. Nothing in this class
    /// changes trackControl_int, so it stays at its default of 0.
    /// </summary>
    int trackControl_int;
    int timerControl_int;
    int lapControl_int;
    int carColor_int;
    bool winTrack;
    bool winTimer;
    bool winLap;
    bool winColor;
    bool isAndroid;
    /// <summary>
    /// Recomputed by each window before its arrows are drawn. 0.4 dims an arrow when the choice is
    /// already at that end of its range, and 1 draws it fully opaque.
    /// </summary>
    float tutorialRightButtonAlpha;
    float tutorialLeftButtonAlpha;
    /// <summary>
    /// Every transition in this class clears the other flags and sets exactly one, so only one
    /// window is drawn at a time.
    /// </summary>
    public virtual void Start() {
        winTrack = false;
        winTimer = true;
        winLap = false;
        winColor = false;
        isAndroid = false;
        checkPlatform();
        // The colour and lap choices start from their defaults each time, while the timer mode is
        // kept across runs through PlayerPrefs.
        carColor_int = 1;
        PlayerPrefs.SetInt("_kCarColor", carColor_int);
        if (PlayerPrefs.HasKey("_kTimerOption")) {
            timerControl_int = PlayerPrefs.GetInt("_kTimerOption");
        }
        else {
            timerControl_int = 0;
            PlayerPrefs.SetInt("_kTimerOption", 0);
        }
        lapControl_int = 1;
        PlayerPrefs.SetInt("_kNumberOfLaps", 1);
    }
    //
    // Check if running on Andriod system
    //
    public virtual void checkPlatform() {
        // When the key is absent, isAndroid keeps the false value that Start gave it; only a
        // stored value of 1 counts as Android.
        if (PlayerPrefs.HasKey("_kIsPlayerAndroid")) {
            if (PlayerPrefs.GetInt("_kIsPlayerAndroid") == 1) {
                isAndroid = true;
            }
            else {
                isAndroid = false;
            }
        }
    }
    //
    // OnGUI
    //
    public virtual void OnGUI() {
        // Adjust the matrix (makes the scaling of the GUI based on the current size)
        float scaleWidth = Screen.width / 480f;
        // The layout is written for a 480x320 virtual screen. On a 960x640 screen both factors are
        // 2, so Rect(67, 20, 350, 230) covers pixels 134,40 to 834,500.
        float scaleHeight = Screen.height / 320f;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scaleWidth, scaleHeight, 1f));
        // The four windows use distinct ids 0 to 3 but share DoMyWindow, which branches on the id
        // it is passed.
        if (winTrack) {
            GUI.Window(0, new Rect(67f, 35f, 320f, 270f), new GUI.WindowFunction(this.DoMyWindow), string.Empty, customGuiStyleWindow_mode);
        }
        if (winTimer) {
            GUI.Window(1, new Rect(67f, 20f, 350f, 230f), new GUI.WindowFunction(this.DoMyWindow), string.Empty, customGuiStyleWindow_mode);
        }
        if (winLap) {
            GUI.Window(2, new Rect(67f, 20f, 350f, 230f), new GUI.WindowFunction(this.DoMyWindow), string.Empty, customGuiStyleWindow_lap);
        }
        if (winColor) {
            GUI.Window(3, new Rect(67f, 20f, 350f, 230f), new GUI.WindowFunction(this.DoMyWindow), string.Empty, customGuiStyleWindow_color);
            // The Done button is drawn only with the colour window, so a level can be loaded only
            // once the player has reached the last step.
            if (GUI.Button(new Rect(425f, 16f, 52f, 52f), string.Empty, customGuiStyleDoneButton)) {
                loadingAnimation();
            }
        }
        // Back works in three ways. From the timer window it leaves this menu: it shows the
        // main-menu textures, enables MainMenu and disables this component. From the laps window
        // it returns to the timer window. From the colour window it returns to laps or to timer,
        // following skipLapSelection so that the forward path is reversed.
        if (GUI.Button(new Rect(6f, 16f, 52f, 52f), string.Empty, customGuiStyleBackButton)) {
            if (winTimer) {
                MainMenu.isAnimate = false;
                GameObject.Find("NewGameImage").GetComponent<GUITexture>().enabled = true;
                GameObject.Find("AboutImage").GetComponent<GUITexture>().enabled = true;
                GameObject.Find("OptionsImage").GetComponent<GUITexture>().enabled = true;
                GameObject.Find("Advert_GUITexture").GetComponent<GUITexture>().enabled = true;
                this.gameObject.GetComponent<MainMenu>().enabled = true;
                this.gameObject.GetComponent<TrackSelectionScript>().enabled = false;
            }
            else {
                if (winLap) {
                    winLap = false;
                    winTrack = false;
                    winColor = false;
                    winTimer = true;
                }
                else {
                    if (winColor) {
                        winColor = false;
                        winTrack = false;
                        if (skipLapSelection) {
                            winLap = false;
                            winTimer = true;
                        }
                        else {
                            winTimer = false;
                            winLap = true;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Rects inside this method are relative to the window that called it, not to the screen.
    /// </summary>
    public virtual void DoMyWindow(int windowID) {
        //
        // Game select Gui window
        //
        if (windowID == 0) {
            GUI.Label(new Rect(105f, 35f, 200f, 25f), " SELECT TRACK ");
            // Resets alpha to 1 so the label is drawn opaque whatever alpha an arrow last set.
            Color color = GUI.color;
            color.a = 1f;
            GUI.color = color;
            // Writes the current track choice on every draw. Values other than 0 and 1 write
            // nothing.
            switch (trackControl_int) {
                case 0:
                {
                    PlayerPrefs.SetInt("_kTrackOption", 0);
                }
                break;
                case 1:
                {
                    PlayerPrefs.SetInt("_kTrackOption", 1);
                }
                break;
            }
            // Both branches dim both arrows. The arrow handlers below are empty, so the track
            // choice cannot be changed here.
            if (trackControl_int == 0) {
                tutorialLeftButtonAlpha = 0.4f;
                tutorialRightButtonAlpha = 0.4f;
            }
            else
            if (trackControl_int == 1) {
                tutorialLeftButtonAlpha = 0.4f;
                tutorialRightButtonAlpha = 0.4f;
            }
            Color color2 = GUI.color;
            color2.a = tutorialRightButtonAlpha;
            GUI.color = color2;
            if (GUI.Button(new Rect(235f, 15f, 50f, 64f), string.Empty, rightBtnStyle)) {
            }
            Color color1 = GUI.color;
            color1.a = tutorialLeftButtonAlpha;
            GUI.color = color1;
            if (GUI.Button(new Rect(30f, 15f, 50f, 64f), string.Empty, leftBtnStyle)) {
            }
            // An invisible button (GUIStyle.none) covering the content area works as "tap the
            // picture to confirm".
            if (GUI.Button(new Rect(15f, 85f, 290f, 160f), string.Empty, GUIStyle.none)) {
                winTrack = false;
                winColor = false;
                winLap = false;
                winTimer = true;
            }
        }
        //
        // Timer Gui Window. NO - Zero, Last-Rider - One, Arrow - Two 
        //
        else if (windowID == 1) {
            Color color3 = GUI.color;
            color3.a = 1f;
            GUI.color = color3;
            // Each case draws that mode's picture, sets skipLapSelection and saves the mode. A
            // stored mode outside 0..2 matches no case, so no picture is drawn and the saved value
            // stays as it was.
            switch (timerControl_int) {
                case 1:
                {
                    GUI.DrawTexture(new Rect(97f, 73f, 150f, 150f), timer1);
                    skipLapSelection = true;
                    PlayerPrefs.SetInt("_kTimerOption", 1);
                }
                break;
                case 2:
                {
                    GUI.DrawTexture(new Rect(55f, 20f, 230f, 230f), timer2);
                    skipLapSelection = true;
                    PlayerPrefs.SetInt("_kTimerOption", 2);
                }
                break;
                case 0:
                {
                    GUI.DrawTexture(new Rect(55f, 90f, 230f, 85f), raceMode_tex2D);
                    skipLapSelection = false;
                    PlayerPrefs.SetInt("_kTimerOption", 0);
                }
                break;
            }
            // With mode 0 only the right arrow is bright, with mode 2 only the left one, and with
            // mode 1 both.
            if (timerControl_int == 0) {
                tutorialLeftButtonAlpha = 0.4f;
                tutorialRightButtonAlpha = 1f;
            }
            else
            if (timerControl_int == 2) {
                tutorialLeftButtonAlpha = 1f;
                tutorialRightButtonAlpha = 0.4f;
            }
            else {
                tutorialLeftButtonAlpha = 1f;
                tutorialRightButtonAlpha = 1f;
            }
            Color color5 = GUI.color;
            color5.a = tutorialRightButtonAlpha;
            GUI.color = color5;
            if (GUI.Button(new Rect(265f, 16f, 50f, 64f), string.Empty, rightBtnStyle)) {
                // The choice clamps at 2, so pressing right in mode 2 changes nothing. The left
                // arrow below likewise stops at 0.
                if (timerControl_int < 2) {
                    timerControl_int += 1;
                }
            }
            Color color4 = GUI.color;
            color4.a = tutorialLeftButtonAlpha;
            GUI.color = color4;
            if (GUI.Button(new Rect(30f, 15f, 50f, 64f), string.Empty, leftBtnStyle)) {
                if (timerControl_int > 0) {
                    timerControl_int -= 1;
                }
            }
            // Mode 0 continues to the laps window. Modes 1 and 2 skip straight to the colour
            // window, which is why Back from colour must check skipLapSelection.
            if (GUI.Button(new Rect(15f, 85f, 290f, 160f), string.Empty, GUIStyle.none)) {
                winTimer = false;
                winTrack = false;
                if (!skipLapSelection) {
                    winColor = false;
                    winLap = true;
                }
                else {
                    winLap = false;
                    winColor = true;
                }
            }
        }
        //
        // Laps selection window
        //
        else if (windowID == 2) {
            Color color7 = GUI.color;
            color7.a = 1f;
            GUI.color = color7;
            // Shows the picture for 1, 2 or 3 laps and saves the count, so _kNumberOfLaps always
            // matches the picture shown.
            switch (lapControl_int) {
                case 1:
                {
                    GUI.DrawTexture(new Rect(120f, 80f, 110f, 110f), lap1_Tex2D);
                    PlayerPrefs.SetInt("_kNumberOfLaps", 1);
                }
                break;
                case 2:
                {
                    GUI.DrawTexture(new Rect(120f, 80f, 110f, 110f), lap2_Tex2D);
                    PlayerPrefs.SetInt("_kNumberOfLaps", 2);
                }
                break;
                case 3:
                {
                    GUI.DrawTexture(new Rect(120f, 80f, 110f, 110f), lap3_Tex2D);
                    PlayerPrefs.SetInt("_kNumberOfLaps", 3);
                }
                break;
            }
            if (lapControl_int == 1) {
                tutorialLeftButtonAlpha = 0.4f;
                tutorialRightButtonAlpha = 1f;
            }
            else
            if (lapControl_int == 3) {
                tutorialLeftButtonAlpha = 1f;
                tutorialRightButtonAlpha = 0.4f;
            }
            else {
                tutorialLeftButtonAlpha = 1f;
                tutorialRightButtonAlpha = 1f;
            }
            Color color6 = GUI.color;
            color6.a = tutorialRightButtonAlpha;
            GUI.color = color6;
            if (GUI.Button(new Rect(265f, 16f, 50f, 64f), string.Empty, rightBtnStyle)) {
                // Clamps the lap count to 1..3; the dimmed arrow at each end has no effect when
                // pressed.
                if (lapControl_int < 3) {
                    lapControl_int += 1;
                }
            }
            Color color8 = GUI.color;
            color8.a = tutorialLeftButtonAlpha;
            GUI.color = color8;
            if (GUI.Button(new Rect(30f, 15f, 50f, 64f), string.Empty, leftBtnStyle)) {
                if (lapControl_int > 1) {
                    lapControl_int -= 1;
                }
            }
            // Confirming the lap count always moves on to the colour window.
            if (GUI.Button(new Rect(15f, 85f, 290f, 160f), string.Empty, GUIStyle.none)) {
                winLap = false;
                winTrack = false;
                winTimer = false;
                winColor = true;
            }
        }
        //
        // Car color selection window
        //
        else if (windowID == 3) {
            Color color9 = GUI.color;
            color9.a = 1f;
            GUI.color = color9;
            // The cases are listed out of order, but each value 1..6 maps to one texture. For
            // example, 3 gives green and 6 gives white. The texture is applied to the first three
            // materials of the object named "Body" so the car updates live. That object must exist
            // and have at least three materials, or this throws on every frame.
            switch (carColor_int) {
                case 6:
                {
                    GameObject.Find("Body").renderer.materials[0].mainTexture = whiteTexture;
                    GameObject.Find("Body").renderer.materials[1].mainTexture = whiteTexture;
                    GameObject.Find("Body").renderer.materials[2].mainTexture = whiteTexture;
                    PlayerPrefs.SetInt("_kCarColor", 6);
                }
                break;
                case 1:
                {
                    GameObject.Find("Body").renderer.materials[0].mainTexture = orangeTexture;
                    GameObject.Find("Body").renderer.materials[1].mainTexture = orangeTexture;
                    GameObject.Find("Body").renderer.materials[2].mainTexture = orangeTexture;
                    PlayerPrefs.SetInt("_kCarColor", 1);
                }
                break;
                case 5:
                {
                    GameObject.Find("Body").renderer.materials[0].mainTexture = yellowTexture;
                    GameObject.Find("Body").renderer.materials[1].mainTexture = yellowTexture;
                    GameObject.Find("Body").renderer.materials[2].mainTexture = yellowTexture;
                    PlayerPrefs.SetInt("_kCarColor", 5);
                }
                break;
                case 2:
                {
                    GameObject.Find("Body").renderer.materials[0].mainTexture = blackTexture;
                    GameObject.Find("Body").renderer.materials[1].mainTexture = blackTexture;
                    GameObject.Find("Body").renderer.materials[2].mainTexture = blackTexture;
                    PlayerPrefs.SetInt("_kCarColor", 2);
                }
                break;
                case 4:
                {
                    GameObject.Find("Body").renderer.materials[0].mainTexture = greyTexture;
                    GameObject.Find("Body").renderer.materials[1].mainTexture = greyTexture;
                    GameObject.Find("Body").renderer.materials[2].mainTexture = greyTexture;
                    PlayerPrefs.SetInt("_kCarColor", 4);
                }
                break;
                case 3:
                {
                    GameObject.Find("Body").renderer.materials[0].mainTexture = greenTexture;
                    GameObject.Find("Body").renderer.materials[1].mainTexture = greenTexture;
                    GameObject.Find("Body").renderer.materials[2].mainTexture = greenTexture;
                    PlayerPrefs.SetInt("_kCarColor", 3);
                }
                break;
            }
            // Colour 1 dims the left arrow and colour 6 dims the right one, which matches the
            // clamp range below.
            if (carColor_int == 1) {
                tutorialLeftButtonAlpha = 0.4f;
                tutorialRightButtonAlpha = 1f;
            }
            else
            if (carColor_int == 6) {
                tutorialLeftButtonAlpha = 1f;
                tutorialRightButtonAlpha = 0.4f;
            }
            else {
                tutorialLeftButtonAlpha = 1f;
                tutorialRightButtonAlpha = 1f;
            }
            Color color11 = GUI.color;
            color11.a = tutorialRightButtonAlpha;
            GUI.color = color11;
            // The colour window has no confirm area; the player leaves it through the Done button
            // drawn in OnGUI.
            if (GUI.Button(new Rect(265f, 16f, 50f, 64f), string.Empty, rightBtnStyle)) {
                if (carColor_int < 6) {
                    carColor_int += 1;
                }
            }
            Color color10 = GUI.color;
            color10.a = tutorialLeftButtonAlpha;
            GUI.color = color10;
            if (GUI.Button(new Rect(30f, 15f, 50f, 64f), string.Empty, leftBtnStyle)) {
                if (carColor_int > 1) {
                    carColor_int -= 1;
                }
            }
        }
    }
    //
    // Go to level loader
    //
    public virtual void loadingAnimation() {
        // Needs an object named "LoadingScreen" with a GUITexture. Its loading image is shown
        // before the menu scene objects are destroyed and the level load begins.
        GameObject loadingScreen = GameObject.Find("LoadingScreen");
        loadingScreen.GetComponent<GUITexture>().enabled = true;
        destroyObjects();
        StartCoroutine(gotoLevel());
    }
    public virtual IEnumerator gotoLevel() {
        // Disabling this component stops OnGUI, so Done cannot be pressed again. Unity keeps
        // running a coroutine whose MonoBehaviour is disabled but not destroyed, so the rest of
        // this method still runs.
        this.gameObject.GetComponent<TrackSelectionScript>().enabled = false;
        // Timer mode 0 loads "5_RG2_AI", and modes 1 and 2 load "4_RG2". The yield after the first
        // collection gives one frame for the loading image to appear. The async operation is not
        // stored; the coroutine only waits fixed times and collects garbage again.
        if (timerControl_int == 0) {
            System.GC.Collect();
            yield return null;
            Application.LoadLevelAsync("5_RG2_AI");
            yield return new WaitForSeconds(2f);
            System.GC.Collect();
            yield return new WaitForSeconds(3f);
        }
        else {
            System.GC.Collect();
            yield return null;
            Application.LoadLevelAsync("4_RG2");
            yield return new WaitForSeconds(2f);
            System.GC.Collect();
            yield return new WaitForSeconds(2.5f);
        }
    }
    //
    // Destroy objects
    //
    public virtual void destroyObjects() {
        // Removes the menu's car, lights and plane by name. SceneAudio is kept with
        // DontDestroyOnLoad so its audio carries over into the loaded level.
        UnityEngine.Object.Destroy(GameObject.Find("catamount"));
        UnityEngine.Object.Destroy(GameObject.Find("Point light"));
        UnityEngine.Object.Destroy(GameObject.Find("Directional light"));
        UnityEngine.Object.Destroy(GameObject.Find("Spotlight"));
        UnityEngine.Object.Destroy(GameObject.Find("Plane"));
        UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("SceneAudio"));
    }
    public virtual void Main() {
    }
}
