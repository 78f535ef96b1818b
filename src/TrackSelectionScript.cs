using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class TrackSelectionScript : MonoBehaviour {
    public TrackSelectionScript() {
        lapControl_int = (int)1;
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
    int trackControl_int;
    int timerControl_int;
    int lapControl_int;
    int carColor_int;
    bool winTrack;
    bool winTimer;
    bool winLap;
    bool winColor;
    bool isAndroid;
    float tutorialRightButtonAlpha;
    float tutorialLeftButtonAlpha;
    public virtual void Start() {
        winTrack = (bool)false;
        winTimer = (bool)true;
        winLap = (bool)false;
        winColor = (bool)false;
        isAndroid = (bool)false;
        checkPlatform();
        // Colour and lap count are reset to 1 and saved on every entry, so a finished setup never
        // keeps choices from an earlier visit. The timer option is the only setting kept from
        // before.
        carColor_int = (int)1;
        PlayerPrefs.SetInt("_kCarColor", carColor_int);
        // Reuses the last race mode if one was saved; otherwise mode 0 is stored so later readers
        // always find the key.
        if (PlayerPrefs.HasKey("_kTimerOption")) {
            timerControl_int = (int)PlayerPrefs.GetInt("_kTimerOption");
        }
        else {
            timerControl_int = (int)0;
            PlayerPrefs.SetInt("_kTimerOption", (int)0);
        }
        lapControl_int = (int)1;
        PlayerPrefs.SetInt("_kNumberOfLaps", (int)1);
    }
    //
    // Check if running on Andriod system
    //
    public virtual void checkPlatform() {
        // When the key is missing isAndroid is left as set by the caller; Start sets it to false
        // first.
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
        float scaleWidth = (float)Screen.width / 480f;
        float scaleHeight = (float)Screen.height / 320f;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scaleWidth, scaleHeight, 1f));
        if (winTrack) {
            // The window IDs 0 to 3 are the windowID branches in DoMyWindow, so the same callback
            // serves every window.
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
            // Done only appears in the colour step, so the level is loaded only after every
            // required choice has been made.
            if (GUI.Button(new Rect(425f, 16f, 52f, 52f), string.Empty, customGuiStyleDoneButton)) {
                loadingAnimation();
            }
        }
        if (GUI.Button(new Rect(6f, 16f, 52f, 52f), string.Empty, customGuiStyleBackButton)) {
            // Back from the first window (mode) hands control to MainMenu and switches this script
            // off, so OnGUI stops drawing the setup windows.
            if (winTimer) {
                MainMenu.isAnimate = (bool)false;
                (((GameObject.Find("NewGameImage")).GetComponent(typeof(GUITexture))) as GUITexture).enabled = (bool)true;
                (((GameObject.Find("AboutImage")).GetComponent(typeof(GUITexture))) as GUITexture).enabled = (bool)true;
                (((GameObject.Find("OptionsImage")).GetComponent(typeof(GUITexture))) as GUITexture).enabled = (bool)true;
                (((GameObject.Find("Advert_GUITexture")).GetComponent(typeof(GUITexture))) as GUITexture).enabled = (bool)true;
                (((this.gameObject.GetComponent<MainMenu>())) as MainMenu).enabled = (bool)true;
                (((this.gameObject.GetComponent<TrackSelectionScript>())) as TrackSelectionScript).enabled = (bool)false;
            }
            else {
                if (winLap) {
                    winLap = (bool)false;
                    winTrack = (bool)false;
                    winColor = (bool)false;
                    winTimer = (bool)true;
                }
                else {
                    if (winColor) {
                        winColor = (bool)false;
                        winTrack = (bool)false;
                        // Back from the colour window has to go back to whichever window led here:
                        // timer in timed modes, laps otherwise.
                        if (skipLapSelection) {
                            winLap = (bool)false;
                            winTimer = (bool)true;
                        }
                        else {
                            winTimer = (bool)false;
                            winLap = (bool)true;
                        }
                    }
                }
            }
        }
    }
    public virtual void DoMyWindow(int windowID) {
        //
        // Game select Gui window
        //
        if (windowID == 0) {
            GUI.Label(new Rect(105f, 35f, 200f, 25f), " SELECT TRACK ");
            float alpha = (float)1f;
            Color color = GUI.color;
            color.a = alpha;
            GUI.color = (color);
            // trackControl_int is never changed in this class, so this always writes its default
            // of 0 to _kTrackOption.
            switch ((int)trackControl_int) {
                case 0:
                {
                    PlayerPrefs.SetInt("_kTrackOption", (int)0);
                }
                break;
                case 1:
                {
                    PlayerPrefs.SetInt("_kTrackOption", (int)1);
                }
                break;
            }
            // Both arrows are dimmed to 0.4 for each track value, since the track cannot be
            // changed here.
            if (trackControl_int == (int)0) {
                tutorialLeftButtonAlpha = (float)0.4f;
                tutorialRightButtonAlpha = (float)0.4f;
            }
            else
            if (trackControl_int == (int)1) {
                tutorialLeftButtonAlpha = (float)0.4f;
                tutorialRightButtonAlpha = (float)0.4f;
            }
            float alpha2 = tutorialRightButtonAlpha;
            Color color2 = GUI.color;
            color2.a = alpha2;
            GUI.color = (color2);
            if (GUI.Button(new Rect(235f, 15f, 50f, 64f), string.Empty, rightBtnStyle)) {
            }
            float alpha1 = tutorialLeftButtonAlpha;
            Color color1 = GUI.color;
            color1.a = alpha1;
            GUI.color = (color1);
            if (GUI.Button(new Rect(30f, 15f, 50f, 64f), string.Empty, leftBtnStyle)) {
            }
            // The large invisible button over the window body confirms the current choice and
            // moves on to the next step.
            if (GUI.Button(new Rect(15f, 85f, 290f, 160f), string.Empty, GUIStyle.none)) {
                winTrack = (bool)false;
                winColor = (bool)false;
                winLap = (bool)false;
                winTimer = (bool)true;
            }
        }
        //
        // Timer Gui Window. NO - Zero, Last-Rider - One, Arrow - Two 
        //
        else if (windowID == 1) {
            float alpha3 = (float)1f;
            Color color3 = GUI.color;
            color3.a = alpha3;
            GUI.color = (color3);
            // The case values are the stored mode codes (0, 1, 2); the left and right arrows below
            // keep timerControl_int inside that range.
            switch ((int)timerControl_int) {
                case 1:
                {
                    GUI.DrawTexture(new Rect(97f, 73f, 150f, 150f), timer1);
                    skipLapSelection = (bool)true;
                    PlayerPrefs.SetInt("_kTimerOption", (int)1);
                }
                break;
                case 2:
                {
                    GUI.DrawTexture(new Rect(55f, 20f, 230f, 230f), timer2);
                    skipLapSelection = (bool)true;
                    PlayerPrefs.SetInt("_kTimerOption", (int)2);
                }
                break;
                case 0:
                {
                    GUI.DrawTexture(new Rect(55f, 90f, 230f, 85f), raceMode_tex2D);
                    skipLapSelection = (bool)false;
                    PlayerPrefs.SetInt("_kTimerOption", (int)0);
                }
                break;
            }
            // Arrow alpha is 0.4 at the end of the range and 1 otherwise, showing which way the
            // value can still move.
            if (timerControl_int == (int)0) {
                tutorialLeftButtonAlpha = (float)0.4f;
                tutorialRightButtonAlpha = (float)1f;
            }
            else
            if (timerControl_int == (int)2) {
                tutorialLeftButtonAlpha = (float)1f;
                tutorialRightButtonAlpha = (float)0.4f;
            }
            else {
                tutorialLeftButtonAlpha = (float)1f;
                tutorialRightButtonAlpha = (float)1f;
            }
            float alpha5 = tutorialRightButtonAlpha;
            Color color5 = GUI.color;
            color5.a = alpha5;
            GUI.color = (color5);
            if (GUI.Button(new Rect(265f, 16f, 50f, 64f), string.Empty, rightBtnStyle)) {
                if (timerControl_int < (int)2) {
                    timerControl_int += 1;
                }
            }
            float alpha4 = tutorialLeftButtonAlpha;
            Color color4 = GUI.color;
            color4.a = alpha4;
            GUI.color = (color4);
            if (GUI.Button(new Rect(30f, 15f, 50f, 64f), string.Empty, leftBtnStyle)) {
                if (timerControl_int > (int)0) {
                    timerControl_int -= 1;
                }
            }
            if (GUI.Button(new Rect(15f, 85f, 290f, 160f), string.Empty, GUIStyle.none)) {
                winTimer = (bool)false;
                winTrack = (bool)false;
                // Timed modes (1 and 2) set skipLapSelection, so the flow jumps straight to colour
                // and the lap count stays at the 1 written in Start.
                if ((!skipLapSelection)) {
                    winColor = (bool)false;
                    winLap = (bool)true;
                }
                else {
                    winLap = (bool)false;
                    winColor = (bool)true;
                }
            }
        }
        //
        // Laps selection window
        //
        else if (windowID == 2) {
            float alpha6 = (float)1f;
            Color color7 = GUI.color;
            color7.a = alpha6;
            GUI.color = (color7);
            // Laps range from 1 to 3; the arrow clamps below keep lapControl_int inside the cases
            // handled here.
            switch ((int)lapControl_int) {
                case 1:
                {
                    GUI.DrawTexture(new Rect(120f, 80f, 110f, 110f), lap1_Tex2D);
                    PlayerPrefs.SetInt("_kNumberOfLaps", (int)1);
                }
                break;
                case 2:
                {
                    GUI.DrawTexture(new Rect(120f, 80f, 110f, 110f), lap2_Tex2D);
                    PlayerPrefs.SetInt("_kNumberOfLaps", (int)2);
                }
                break;
                case 3:
                {
                    GUI.DrawTexture(new Rect(120f, 80f, 110f, 110f), lap3_Tex2D);
                    PlayerPrefs.SetInt("_kNumberOfLaps", (int)3);
                }
                break;
            }
            if (lapControl_int == (int)1) {
                tutorialLeftButtonAlpha = (float)0.4f;
                tutorialRightButtonAlpha = (float)1f;
            }
            else
            if (lapControl_int == (int)3) {
                tutorialLeftButtonAlpha = (float)1f;
                tutorialRightButtonAlpha = (float)0.4f;
            }
            else {
                tutorialLeftButtonAlpha = (float)1f;
                tutorialRightButtonAlpha = (float)1f;
            }
            float alpha8 = tutorialRightButtonAlpha;
            Color color6 = GUI.color;
            color6.a = alpha8;
            GUI.color = (color6);
            if (GUI.Button(new Rect(265f, 16f, 50f, 64f), string.Empty, rightBtnStyle)) {
                if (lapControl_int < (int)3) {
                    lapControl_int += 1;
                }
            }
            float alpha7 = tutorialLeftButtonAlpha;
            Color color8 = GUI.color;
            color8.a = alpha7;
            GUI.color = (color8);
            if (GUI.Button(new Rect(30f, 15f, 50f, 64f), string.Empty, leftBtnStyle)) {
                if (lapControl_int > (int)1) {
                    lapControl_int -= 1;
                }
            }
            if (GUI.Button(new Rect(15f, 85f, 290f, 160f), string.Empty, GUIStyle.none)) {
                winLap = (bool)false;
                winTrack = (bool)false;
                winTimer = (bool)false;
                winColor = (bool)true;
            }
        }
        //
        // Car color selection window
        //
        else if (windowID == 3) {
            float alpha9 = (float)1f;
            Color color9 = GUI.color;
            color9.a = alpha9;
            GUI.color = (color9);
            // Colour codes run from 1 to 6. All three materials on "Body" are retextured, so the
            // model shows the colour that is stored in _kCarColor.
            switch ((int)carColor_int) {
                case 6:
                {
                    GameObject.Find("Body").renderer.materials[(int)0].mainTexture = whiteTexture;
                    GameObject.Find("Body").renderer.materials[(int)1].mainTexture = whiteTexture;
                    GameObject.Find("Body").renderer.materials[(int)2].mainTexture = whiteTexture;
                    PlayerPrefs.SetInt("_kCarColor", (int)6);
                }
                break;
                case 1:
                {
                    GameObject.Find("Body").renderer.materials[(int)0].mainTexture = orangeTexture;
                    GameObject.Find("Body").renderer.materials[(int)1].mainTexture = orangeTexture;
                    GameObject.Find("Body").renderer.materials[(int)2].mainTexture = orangeTexture;
                    PlayerPrefs.SetInt("_kCarColor", (int)1);
                }
                break;
                case 5:
                {
                    GameObject.Find("Body").renderer.materials[(int)0].mainTexture = yellowTexture;
                    GameObject.Find("Body").renderer.materials[(int)1].mainTexture = yellowTexture;
                    GameObject.Find("Body").renderer.materials[(int)2].mainTexture = yellowTexture;
                    PlayerPrefs.SetInt("_kCarColor", (int)5);
                }
                break;
                case 2:
                {
                    GameObject.Find("Body").renderer.materials[(int)0].mainTexture = blackTexture;
                    GameObject.Find("Body").renderer.materials[(int)1].mainTexture = blackTexture;
                    GameObject.Find("Body").renderer.materials[(int)2].mainTexture = blackTexture;
                    PlayerPrefs.SetInt("_kCarColor", (int)2);
                }
                break;
                case 4:
                {
                    GameObject.Find("Body").renderer.materials[(int)0].mainTexture = greyTexture;
                    GameObject.Find("Body").renderer.materials[(int)1].mainTexture = greyTexture;
                    GameObject.Find("Body").renderer.materials[(int)2].mainTexture = greyTexture;
                    PlayerPrefs.SetInt("_kCarColor", (int)4);
                }
                break;
                case 3:
                {
                    GameObject.Find("Body").renderer.materials[(int)0].mainTexture = greenTexture;
                    GameObject.Find("Body").renderer.materials[(int)1].mainTexture = greenTexture;
                    GameObject.Find("Body").renderer.materials[(int)2].mainTexture = greenTexture;
                    PlayerPrefs.SetInt("_kCarColor", (int)3);
                }
                break;
            }
            if (carColor_int == (int)1) {
                tutorialLeftButtonAlpha = (float)0.4f;
                tutorialRightButtonAlpha = (float)1f;
            }
            else
            if (carColor_int == (int)6) {
                tutorialLeftButtonAlpha = (float)1f;
                tutorialRightButtonAlpha = (float)0.4f;
            }
            else {
                tutorialLeftButtonAlpha = (float)1f;
                tutorialRightButtonAlpha = (float)1f;
            }
            float alpha11 = tutorialRightButtonAlpha;
            Color color11 = GUI.color;
            color11.a = alpha11;
            GUI.color = (color11);
            if (GUI.Button(new Rect(265f, 16f, 50f, 64f), string.Empty, rightBtnStyle)) {
                // Clamped at 6 so carColor_int never leaves the cases of the switch above; past 6
                // the body would stop changing and the saved colour would go out of date.
                if (carColor_int < (int)6) {
                    carColor_int += 1;
                }
            }
            float alpha10 = tutorialLeftButtonAlpha;
            Color color10 = GUI.color;
            color10.a = alpha10;
            GUI.color = (color10);
            if (GUI.Button(new Rect(30f, 15f, 50f, 64f), string.Empty, leftBtnStyle)) {
                if (carColor_int > (int)1) {
                    carColor_int -= 1;
                }
            }
        }
    }
    //
    // Go to level loader
    //
    public virtual void loadingAnimation() {
        GameObject plane = GameObject.Find("Plane");
        GameObject pointLight = GameObject.Find("Point light");
        GameObject loadingScreen = GameObject.Find("LoadingScreen");
        (((loadingScreen.GetComponent(typeof(GUITexture))) as GUITexture)).enabled = (bool)true;
        // Menu scene objects are destroyed before the async load starts, so they do not stay alive
        // next to the race level while it streams in.
        destroyObjects();
        StartCoroutine(gotoLevel());
    }
    public virtual IEnumerator gotoLevel() {
        (((this.gameObject.GetComponent<TrackSelectionScript>())) as TrackSelectionScript).enabled = (bool)false;
        // Mode 0 loads "5_RG2_AI"; modes 1 and 2 load "4_RG2". The waits after LoadLevelAsync only
        // matter if the new level has not replaced this scene yet.
        if (timerControl_int == (int)0) {
            // Collecting garbage before and after starting the async load keeps the menu's
            // leftovers from adding to memory use during the switch.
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
        UnityEngine.Object.Destroy(GameObject.Find("catamount"));
        UnityEngine.Object.Destroy(GameObject.Find("Point light"));
        UnityEngine.Object.Destroy(GameObject.Find("Directional light"));
        UnityEngine.Object.Destroy(GameObject.Find("Spotlight"));
        UnityEngine.Object.Destroy(GameObject.Find("Plane"));
        // SceneAudio is kept alive across the level load so the music carries on into the race.
        UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("SceneAudio"));
    }
    public virtual void Main() {
    }
}
