/*
 * Shows an in-game options screen drawn with immediate-mode GUI in a fixed 480x320 layout that is
 * scaled to the real screen. Start reads the saved settings from PlayerPrefs and writes a default
 * for each missing key. On each GUI pass, OnGUI draws the tab buttons through theOptionsMenu and
 * then at most one window; the window ID decides what DoMyWindow draws, and DoMyWindow writes the
 * settings back to PlayerPrefs while it shows them. Update reads the _kiAdIsVisible flag each
 * frame to shift the tab row and the camera viewport. done returns control to PauseMenuScript by
 * switching which component on _ScriptsObject is enabled.
 */
using UnityEngine;

public class OptionsScript : MonoBehaviour {
    /// <summary>
    /// Both volume sliders range from 0 to 1 and both motion sensor sliders from 0.5 to 1.5. Each
    /// value is written back to PlayerPrefs on every frame that its window is drawn.
    /// </summary>
    private float sfxPlayerSliderValue;
    private float musicVolumeSliderValue;
    private float motionSensor_steer_SliderValue;
    private float motionSensor_throttle_SliderValue;
    /// <summary>
    /// When assigned, this texture is drawn across the whole screen behind the menu. A null value
    /// skips the background.
    /// </summary>
    public Texture2D ttexture;
    public Texture2D onTexture,offTexture,steeringTexture,accelerometerTexture,stickTexture,paddleTexture,WaringTexture;
    /// <summary>
    /// An arrow button gets 0.4 when pressing it would not change the setting, and 1 otherwise. The
    /// value is applied through GUI.color just before that button is drawn.
    /// </summary>
    private float steerRightButtonAlpha=1.0f;
    private float steerLeftButtonAlpha = 1.0f;
    private float throttleRightButtonAlpha = 1.0f;
    private float throttleLeftButtonAlpha = 1.0f;
    private float allSoundsLeftButtonAlpha = 1.0f, allSoundsRightButtonAlpha = 1.0f;
 
    /// <summary>
    /// Steer uses codes 11 to 13 and throttle uses 21 to 23, matching the textures drawn for each
    /// code. The all-sounds and music settings use 0 for off and 1 for on.
    /// </summary>
    private int steerControl_int;
    private int throttleControl_int;
    private int allSoundsControl_int;
    private int musicControl_int;

    /// <summary>
    /// Each tab button sets exactly one of these flags to true. While all three are false, no
    /// settings window is shown.
    /// </summary>
    private bool showSoundsWindow;
    private bool showControlsWindow;
    private bool showMusicWindow;
    public GUIStyle customGuiStyle_sounds,  customGuiStyle_controls, customGuiStyle_done, customGuiStyle_ipod,customGuiStyle_open;
    public GUIStyle rightBtnStyle, leftBtnStyle;
    public GUIStyle GuiStyleWindow_sounds;
    public GUIStyle GuiStyleWindow_controls;
    public GUIStyle GuiStyleWindow_ipod;
    public GUISkin selected_GUISkin;

    public float heightscale = 2.5f;
    private bool isAndroid;
    //how much height to judst for the iAd
    private int iAD_height_gap;
    // Called when the script instance is being loaded
    public virtual void Start() {
        // isAndroid is reset before checkPlatform because checkPlatform leaves it unchanged when
        // its key is absent. The prefs are loaded here so the first OnGUI already has values to
        // show, and the screen opens with no window.
        isAndroid = false;
        iAD_height_gap = 0;
        checkPlatform();
        GetDataFromPlayerPrefs();
        showSoundsWindow = false;
    }
    //Check platform just to enable/disable iPod tab
    public virtual void checkPlatform() {
        // The else binds to the inner if. A missing key therefore leaves isAndroid as it was.
        if(PlayerPrefs.HasKey("_kIsPlayerAndroid"))
            if(PlayerPrefs.GetInt("_kIsPlayerAndroid") == 1)
                isAndroid = true;
            else
                isAndroid = false;
    }
    //GetDataFromPlayerPrefsSettings Option of All sounds and Controlls
    public virtual void GetDataFromPlayerPrefs() {
        // Each block reads its key or stores a default, so the key exists afterwards. The defaults
        // are music 0, all sounds 1, music volume 0.6, sfx volume 1, steer 12, throttle 22, and
        // both sensitivities 1.
        if(PlayerPrefs.HasKey("_kIpodControlOption")) {
            musicControl_int = PlayerPrefs.GetInt("_kIpodControlOption");
        }
        else {
            musicControl_int = 0;
            PlayerPrefs.SetInt("_kIpodControlOption", 0);

        }

        if(PlayerPrefs.HasKey("_kAllSoundsOption")) {
            allSoundsControl_int = PlayerPrefs.GetInt("_kAllSoundsOption");
        }
        else {
            allSoundsControl_int = 1;
            PlayerPrefs.SetInt("_kAllSoundsOption", 1);

        }
        if(PlayerPrefs.HasKey("_kMusicVolume")) {
            musicVolumeSliderValue = PlayerPrefs.GetFloat("_kMusicVolume");
        }
        else {
            musicVolumeSliderValue = 0.6f;
            PlayerPrefs.SetFloat("_kMusicVolume", 0.6f);
        }
        if(PlayerPrefs.HasKey("_kSfxVolume")) {
            sfxPlayerSliderValue = PlayerPrefs.GetFloat("_kSfxVolume");
        }
        else {
            sfxPlayerSliderValue = 1.0f;
            PlayerPrefs.SetFloat("_kSfxVolume", 1.0f);
        }
        if(PlayerPrefs.HasKey("_kSteerOption")) {
            steerControl_int = PlayerPrefs.GetInt("_kSteerOption");
        }
        else {
            steerControl_int = 12;
            PlayerPrefs.SetInt("_kSteerOption", 12);
        }
        if(PlayerPrefs.HasKey("_kThrottleOption")) {
            throttleControl_int = PlayerPrefs.GetInt("_kThrottleOption");
        }
        else {
            throttleControl_int = 22;
            PlayerPrefs.SetInt("_kThrottleOption", 22);
        }
        if(PlayerPrefs.HasKey("_kMotionSensor_steerValue")) {
            motionSensor_steer_SliderValue = PlayerPrefs.GetFloat("_kMotionSensor_steerValue");
        }
        else {
            motionSensor_steer_SliderValue = 1.0f;
            PlayerPrefs.SetFloat("_kMotionSensor_steerValue", 1.0f);
        }
        if(PlayerPrefs.HasKey("_kMotionSensor_throttleValue")) {
            motionSensor_throttle_SliderValue = PlayerPrefs.GetFloat("_kMotionSensor_throttleValue");
        }
        else {
            motionSensor_throttle_SliderValue = 1.0f;
            PlayerPrefs.SetFloat("_kMotionSensor_throttleValue", 1.0f);
        }
    }
	//Main window of the option menu
    public virtual void theOptionsMenu() {
        
        // The music tab only exists off Android, so showMusicWindow can only be set here. Android
        // spreads three buttons instead of four.
        if(!isAndroid) {
            // Coordinates are in the 480x320 layout. The tab row sits at y 225, or 195 when the
            // gap is 30. The four 115-wide buttons at x 5, 125, 245 and 365 end exactly at x 480.
            if(GUI.Button(new Rect(5, 225 - iAD_height_gap, 115, 135), string.Empty, customGuiStyle_sounds)) {  //open tab1 option
                showControlsWindow = false;
                showSoundsWindow = true;
                showMusicWindow = false;

            }
            if(GUI.Button(new Rect(125, 225 - iAD_height_gap, 115, 135), string.Empty, customGuiStyle_controls)) {  //open tab2 controls
                showSoundsWindow = false;
                showControlsWindow = true;
                showMusicWindow = false;

            }
            if(GUI.Button(new Rect(245, 225 - iAD_height_gap, 115, 135), string.Empty, customGuiStyle_ipod)) {  //open tab3 music
                showSoundsWindow = false;
                showControlsWindow = false;
                showMusicWindow = true;
            }
            if(GUI.Button(new Rect(365, 225 - iAD_height_gap, 115, 135), string.Empty, customGuiStyle_done)) {
                done();
            }         
        }
        else {
            // Android has no music tab, so its three buttons are spread out to x 40, 180 and 330.
            if(GUI.Button(new Rect(40, 225 - iAD_height_gap, 115, 135), string.Empty, customGuiStyle_sounds)) { //open tab1 option
                showControlsWindow = false;
                showSoundsWindow = true;
                showMusicWindow = false;
            }
            if(GUI.Button(new Rect(180, 225 - iAD_height_gap, 115, 135), string.Empty, customGuiStyle_controls)) {  //open tab2 controls
                showSoundsWindow = false;
                showControlsWindow = true;
                showMusicWindow = false;

            }
            if(GUI.Button(new Rect(330, 225 - iAD_height_gap, 115, 135), string.Empty, customGuiStyle_done)) {
                done();
            }
                        
        }
    }
    public virtual void done() {
        // Both components are looked up by name on _ScriptsObject at each call. Disabling this
        // component stops its OnGUI, so the pause menu takes over from the next GUI pass.
        GameObject.Find("_ScriptsObject").GetComponent<PauseMenuScript>().enabled = true;
        GameObject.Find("_ScriptsObject").GetComponent<OptionsScript>().enabled = false;
    }
    //Window option for show up sounds,controls  and music setting
    public virtual void OnGUI() {
        // The skin is set first so that every control drawn afterwards in this pass uses it.
        GUI.skin = selected_GUISkin;      


        // The background is drawn before the matrix is set, so it uses raw screen pixels and fills
        // the whole screen.
        if(ttexture != null)    GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height),ttexture);

        // For example, a 960x640 screen gives scale 2 and 2, so the window rect (80, 20, 320, 220)
        // covers (160, 40, 640, 440) in pixels.
        float scalex = Screen.width / 480.0f;
        float scaley = Screen.height / 320.0f;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scalex, scaley, 1));

        theOptionsMenu();
        


        // The else-if chain draws at most one window. Its ID, 0, 1 or 2, selects the branch in
        // DoMyWindow, and each window has its own style.
        if(showSoundsWindow) GUI.Window(0,new Rect(80, 20, 320, 220),DoMyWindow , string.Empty,GuiStyleWindow_sounds);
        else if(showControlsWindow) GUI.Window(1,new Rect(80, 20, 320, 220), DoMyWindow, string.Empty, GuiStyleWindow_controls);
        else if(showMusicWindow) GUI.Window(2, new Rect(80, 20, 320, 220), DoMyWindow, string.Empty, GuiStyleWindow_ipod);
      


    }
    //Do the interface of the Option window 
    public virtual void DoMyWindow(int windowID) {

        if(windowID == 0) {
            // The switch runs on every frame. Besides the icon, it rewrites the pref and sets
            // AudioListener.pause, which pauses or resumes all audio globally: 0 pauses and 1
            // resumes. Any other value draws nothing.
            switch(allSoundsControl_int) {
                case 0:

                    GUI.DrawTexture(new Rect(135, 33, 65.3f, 64), offTexture);
                    PlayerPrefs.SetInt("_kAllSoundsOption", 0);
                    AudioListener listener = (AudioListener)GameObject.Find("Main_Camera").GetComponent(typeof(AudioListener));
                    AudioListener.pause = true;                   
                    break;
                case 1:
                    GUI.DrawTexture(new Rect(135, 33, 65.3f, 64), onTexture);
                    PlayerPrefs.SetInt("_kAllSoundsOption", 1);
                    AudioListener listener1 = (AudioListener)GameObject.Find("Main_Camera").GetComponent(typeof(AudioListener));
                    AudioListener.pause = false;
                    break;
            }
           
            // The left arrow is dimmed when sounds are already off, and the right arrow when they
            // are already on.
            if(allSoundsControl_int == 0) {
                allSoundsLeftButtonAlpha = 0.4f;
                allSoundsRightButtonAlpha = 1.0f;
            }
            else if(allSoundsControl_int == 1) {
                allSoundsLeftButtonAlpha = 1f;
                allSoundsRightButtonAlpha = 0.4f;
            }

            // GUI.color applies to every control drawn after it. The alpha is therefore set just
            // before each arrow and restored to 1 before the sliders, so they are not dimmed.
            Color tempRightColor = GUI.color;
            tempRightColor.a = allSoundsRightButtonAlpha;
            GUI.color = tempRightColor;
            // Right only turns sounds on from 0, and left only turns them off from 1. The new
            // value reaches the switch above on the next frame.
            if(GUI.Button(new Rect(230, 33, 50, 64), string.Empty, rightBtnStyle)) if(allSoundsControl_int == 0) allSoundsControl_int = 1;


            Color tempLeftColor = GUI.color;
            tempLeftColor.a = allSoundsLeftButtonAlpha;
            GUI.color = tempLeftColor;

            if(GUI.Button(new Rect(40, 33, 50, 64), string.Empty, leftBtnStyle)) if(allSoundsControl_int == 1)  allSoundsControl_int = 0;


            Color tempAllColor1 = GUI.color;
            tempAllColor1.a = 1;
            GUI.color = tempAllColor1;
            // These sliders only store the chosen volume in PlayerPrefs. No volume is applied
            // here.
            musicVolumeSliderValue = GUI.HorizontalSlider(new Rect(90, 135, 190, 40), musicVolumeSliderValue, 0.0f, 1.0f);
            PlayerPrefs.SetFloat("_kMusicVolume", musicVolumeSliderValue);

            sfxPlayerSliderValue = GUI.HorizontalSlider(new Rect(90, 180, 190, 40), sfxPlayerSliderValue, 0.0f, 1.0f);
            PlayerPrefs.SetFloat("_kSfxVolume", sfxPlayerSliderValue);

        }
        else if(windowID == 1) {
            // Like the sound switch, this draws the current steer icon and saves its code on every
            // frame. A code outside 11 to 13 draws no icon.
            switch(steerControl_int) {
                case 11:
                    GUI.DrawTexture(new Rect(130, 33, 65.3f, 64), stickTexture);
                    PlayerPrefs.SetInt("_kSteerOption", 11);
                    break;
                case 12:
                    GUI.DrawTexture(new Rect(125, 29, 85, 85), steeringTexture);
                    PlayerPrefs.SetInt("_kSteerOption", 12);
                    break;
                case 13:
                    GUI.DrawTexture(new Rect(130, 31, 70, 70), accelerometerTexture);
                    PlayerPrefs.SetInt("_kSteerOption", 13);
                    break;
            }


            if(steerControl_int == 13) {
                // The sensitivity is shown as a rounded percentage, so 1.25 gives "[Reset]  125%".
                // Reset sets it back to 1.0, which shows as 100%.
                string chr_Reset =   "[Reset]  " + (motionSensor_steer_SliderValue * 100).ToString("F0") +"%";
                if(GUI.Button(new Rect(115, 33, 95, 20), chr_Reset)) {
                    motionSensor_steer_SliderValue = 1.0f;
                }
                motionSensor_steer_SliderValue = GUI.HorizontalSlider(new Rect(95, 83, 130, 30), motionSensor_steer_SliderValue, 0.5f, 1.5f);
                PlayerPrefs.SetFloat("_kMotionSensor_steerValue", motionSensor_steer_SliderValue);
            }

            // The left arrow is dimmed at 11 and the right arrow at 13, because those are the ends
            // of the range. At 12 both arrows are at full strength.
            if(steerControl_int == 11) {
                steerLeftButtonAlpha = 0.4f;
                steerRightButtonAlpha = 1.0f;
            }
            if(steerControl_int == 12) {
                steerLeftButtonAlpha = 1f;
                steerRightButtonAlpha = 1.0f;
            }
            if(steerControl_int == 13) {
                steerLeftButtonAlpha = 1.0f;

                steerRightButtonAlpha = 0.4f;
            }
            Color tempRightColor1 = GUI.color;
            tempRightColor1.a = steerRightButtonAlpha;
            GUI.color = tempRightColor1;
            // Right steps 11 to 12 to 13, and left steps 13 to 12 to 11. The empty branches make
            // presses at either end do nothing.
            if(GUI.Button(new Rect(230, 33, 50, 64), string.Empty, rightBtnStyle)) if(steerControl_int == 11)    steerControl_int = 12; else if(steerControl_int == 12)     steerControl_int = 13; else if(steerControl_int == 13) { }
            Color tempLeftColor1 = GUI.color;
            tempLeftColor1.a = steerLeftButtonAlpha;
            GUI.color = tempLeftColor1;
            if(GUI.Button(new Rect(40, 33, 50, 64), string.Empty, leftBtnStyle)) if(steerControl_int == 13) steerControl_int = 12; else if(steerControl_int == 12) steerControl_int = 11; else if(steerControl_int == 11) { }

            // Alpha is restored here so the throttle icon and its reset button are not drawn with
            // the left arrow's transparency.
            Color tempAllColor = GUI.color;
            tempAllColor.a = 1;
            GUI.color = tempAllColor;
            // Throttle follows the same pattern as steer, with codes 21 to 23, in the lower half
            // of the window from y 130 onwards.
            switch(throttleControl_int) {
                case 21:
                    GUI.DrawTexture(new Rect(125, 130, 65, 65), stickTexture);
                    PlayerPrefs.SetInt("_kThrottleOption", 21);
                    break;
                case 22:
                    GUI.DrawTexture(new Rect(125, 130, 70, 70), paddleTexture);
                    PlayerPrefs.SetInt("_kThrottleOption", 22);
                    break;
                case 23:
                    GUI.DrawTexture(new Rect(125, 130, 70, 70), accelerometerTexture);
                    PlayerPrefs.SetInt("_kThrottleOption", 23);
                    break;
            }




            // At 23, this shows the same reset label and 0.5 to 1.5 slider as steer, but stores
            // the value under _kMotionSensor_throttleValue.
            if(throttleControl_int == 23) {
                string chr_Reset = "[Reset]  " + (motionSensor_throttle_SliderValue * 100).ToString("F0") + "%";
                if(GUI.Button(new Rect(115, 137, 95, 20), chr_Reset)) {
                    motionSensor_throttle_SliderValue = 1.0f;
                }
                motionSensor_throttle_SliderValue = GUI.HorizontalSlider(new Rect(95, 185, 130, 30), motionSensor_throttle_SliderValue, 0.5f, 1.5f);
                PlayerPrefs.SetFloat("_kMotionSensor_throttleValue", motionSensor_throttle_SliderValue);
            }



            if(throttleControl_int == 21) {
                throttleLeftButtonAlpha = 0.4f;
                throttleRightButtonAlpha = 1.0f;
            }
            if(throttleControl_int == 22) {
                throttleLeftButtonAlpha = 1f;
                throttleRightButtonAlpha = 1.0f;
            }
            if(throttleControl_int == 23) {
                throttleLeftButtonAlpha = 1.0f;

                throttleRightButtonAlpha = 0.4f;
            }

            Color tempRightColor = GUI.color;
            tempRightColor.a = throttleRightButtonAlpha;
            GUI.color = tempRightColor;
            // The stepping is the same as for steer: 21 to 22 to 23 and back, stopping at each
            // end.
            if(GUI.Button(new Rect(230, 135, 50, 64), string.Empty, rightBtnStyle)) if(throttleControl_int == 21)   throttleControl_int = 22; else if(throttleControl_int == 22)  throttleControl_int = 23; else if(throttleControl_int == 23) { }
            Color tempLeftColor = GUI.color;
            tempLeftColor.a = throttleLeftButtonAlpha;
            GUI.color = tempLeftColor;

            if(GUI.Button(new Rect(40, 135, 50, 64), string.Empty, leftBtnStyle)) if(throttleControl_int == 23)  throttleControl_int = 22; else if(throttleControl_int == 22) throttleControl_int = 21; else if(throttleControl_int == 21) { }

            // Alpha is restored so that later GUI in this pass is drawn at full strength.
            Color tempAllColor1 = GUI.color;
            tempAllColor1.a = 1;
            GUI.color = tempAllColor1;


        }
        else if(windowID == 2) {

            // On Android only a warning texture is drawn for this window, and the music tab button
            // itself is not shown there.
            if(isAndroid) {


                GUI.DrawTexture(new Rect(70, 80, 180, 50), WaringTexture);

            }
            else {
                // Runs on every frame, so playback follows the setting. At 0, a playing player is
                // paused. At 1, a stopped player is started with repeat all and shuffle on. Unlike
                // the sounds window, the pref is written only when an arrow is pressed.
                switch(musicControl_int) {
                    case 0:
                        GUI.DrawTexture(new Rect(135, 33, 65.3f, 64), offTexture);
                        if(MediaPlayerBinding.mediaPlayerIsPlaying()) MediaPlayerBinding.mediaPlayerPause();
                        break;
                    case 1:
                        GUI.DrawTexture(new Rect(135, 33, 65.3f, 64), onTexture);
                        if(!MediaPlayerBinding.mediaPlayerIsPlaying()) {
                            MediaPlayerBinding.mediaPlayerPlay();
                            MediaPlayerBinding.setRepeatAndShuffle(MusicRepeatMode.All,MusicShuffleMode.On);
                        }


                        break;
                }


                // This reuses the all-sounds alpha fields. Each window recomputes them before
                // drawing its arrows, so values do not carry over from the other window.
                if(musicControl_int == 0) {
                    allSoundsLeftButtonAlpha = 0.4f;
                    allSoundsRightButtonAlpha = 1.0f;
                }
                else if(musicControl_int == 1) {
                    allSoundsLeftButtonAlpha = 1f;
                    allSoundsRightButtonAlpha = 0.4f;
                }
                Color tempRightColor = GUI.color;
                tempRightColor.a = allSoundsRightButtonAlpha;
                GUI.color = tempRightColor;
                if(GUI.Button(new Rect(230, 33, 50, 64), string.Empty, rightBtnStyle) && musicControl_int == 0) {
                    musicControl_int = 1;
                    PlayerPrefs.SetInt("_kIpodControlOption", 1);
                    // Turning music on also passes the stored music slider value to the media
                    // player as its volume.
                    MediaPlayerBinding.mediaPlayerSetVolume(musicVolumeSliderValue);

                }
                Color tempLeftColor = GUI.color;
                tempLeftColor.a = allSoundsLeftButtonAlpha;
                GUI.color = tempLeftColor;
                if(GUI.Button(new Rect(40, 33, 50, 64), string.Empty, leftBtnStyle) && musicControl_int == 1) {
                    musicControl_int = 0;
                    PlayerPrefs.SetInt("_kIpodControlOption", 0);

                }
                // The player controls appear only while music is on: a button to open the picker,
                // previous and next buttons, and the current track title, or "none" when no track
                // is returned.
                if(musicControl_int == 1) { //open Ipod
                    if(GUI.Button(new Rect(105, 105, 120, 32), string.Empty, customGuiStyle_open))  MediaPlayerBinding.showMediaPicker();

                    MediaPlayerTrack curTrack = MediaPlayerBinding.mediaPlayerGetCurrentTrack();
                    if(GUI.Button(new Rect(220, 160, 30, 30), string.Empty, rightBtnStyle)) MediaPlayerBinding.mediaPlayerSkipToNextItem();
                    if(GUI.Button(new Rect(85, 160, 30, 30), string.Empty, leftBtnStyle)) MediaPlayerBinding.mediaPlayerSkipToPreviousItem();
                    if(curTrack == null) GUI.Label(new Rect(120, 164, 100, 35), "none"); else GUI.Label(new Rect(120, 164, 100, 35), curTrack.title.ToString());
                }
            }

        }

    }


     public virtual void Update() {
        // Checked on every frame. A value of 1 sets the gap to 30 and raises the camera viewport
        // 8% from the bottom; any other value restores gap 0 and the full viewport. A missing key
        // leaves both unchanged.
        if(PlayerPrefs.HasKey("_kiAdIsVisible")) {
			Debug.Log("in has key");
            if(PlayerPrefs.GetInt("_kiAdIsVisible") == 1) {
                iAD_height_gap = 30;
                Camera.main.rect = new Rect(0, 0.08f, 1, 1);
            }
            else {
                iAD_height_gap = 0;
                Camera.main.rect = new Rect(0, 0, 1, 1);
            }
        }
       
            }
}
