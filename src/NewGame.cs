/*
 * Each frame on non-Android players, keeps the device media player in line with stored
 * preferences, pauses it on a one-shot flag or when the race ends, and then checks for a pause
 * request. Awake picks AI mode from the loaded level index. Start reads the platform flag from
 * PlayerPrefs and, outside AI mode, finds the "_TrackTimer" text. A pause enables PauseMenuScript,
 * disables this component and the Car component, and sets Time.timeScale to 0, so this Update
 * stops until the component is enabled again. State comes in through PlayerPrefs keys and the
 * static Car.gameOver and TriggerScript.finishedLap.
 */
using UnityEngine;
[System.Serializable]
public class NewGame : MonoBehaviour
{
    float heightscale;
    float damage;
    GUIText speedText;
    bool flag;
    public static int PlayerIndex;
    public object count;
    GUIText timeText;
    bool isAndroid;
    bool isPlayingAIMode;
    public NewGame()
    {
        heightscale = 2.5f;
    }
    public virtual void Awake()
    {
        useGUILayout = false;
        // Level index 5 means AI mode, where timeText is never looked up and Update skips the
        // timer check that reads it.
        if (Application.loadedLevel == 5)
        {
            isPlayingAIMode = true;
        }
        else
        {
            isPlayingAIMode = false;
        }
    }

    public virtual void Start()
    {
        isAndroid = false;
        // isAndroid stays false when the key is absent, so a missing preference lets the media
        // player paths run.
        checkPlatform();
        if (!isPlayingAIMode)
        {
            timeText = GameObject.Find("_TrackTimer").GetComponent<GUIText>();
        }
    }

    public virtual void checkPlatform()
    {
        if (PlayerPrefs.HasKey("_kIsPlayerAndroid"))
        {
            if (PlayerPrefs.GetInt("_kIsPlayerAndroid") == 1)
            {
                isAndroid = true;
            }
            else
            {
                isAndroid = false;
            }
        }
    }

    public virtual void Update()
    {
        if (!isAndroid)
        {
            updateIPod();
            PauseMediaPlayerOnGameState();
        }
        checkPausePressed();
        if (!isAndroid)
        {
            if (!isPlayingAIMode)
            {
                // Since && binds tighter than ||, this pauses when the timer reads "00:00:00" with
                // timer option 1, or whenever the game is over or a lap is finished, whatever the
                // option. It runs every frame, so the pause repeats while a condition holds.
                if (timeText.text == "00:00:00" && PlayerPrefs.GetInt("_kTimerOption") == 1 || (Car.gameOver || TriggerScript.finishedLap))
                {
                    MediaPlayerBinding.mediaPlayerPause();
                }
            }
        }
    }

    public virtual void PauseMediaPlayerOnGameState()
    {
        if (PlayerPrefs.HasKey("_kShutDownIpodOnGameState") && PlayerPrefs.GetInt("_kShutDownIpodOnGameState") == 1)
        {
            // The flag is reset to 0 first, so one setting of it causes a single pause check.
            PlayerPrefs.SetInt("_kShutDownIpodOnGameState", 0);
            if (!isAndroid)
            {
                if (MediaPlayerBinding.mediaPlayerIsPlaying())
                {
                    MediaPlayerBinding.mediaPlayerPause();
                }
            }
        }
    }

    public virtual void updateIPod()
    {
        if (PlayerPrefs.HasKey("_kIpodControlOption"))
        {
            if (PlayerPrefs.GetInt("_kIpodControlOption") == 1)
            {
                // Playback starts only when stopped, so calling this every frame does not restart
                // the track. Repeat all and shuffle off are applied each time it starts.
                if (!MediaPlayerBinding.mediaPlayerIsPlaying())
                {
                    MediaPlayerBinding.mediaPlayerPlay();
                    MediaPlayerBinding.setRepeatAndShuffle(MusicRepeatMode.All, MusicShuffleMode.Off);
                }
            }
            else
            {
                if (MediaPlayerBinding.mediaPlayerIsPlaying())
                {
                    MediaPlayerBinding.mediaPlayerPause();
                }
            }
        }
    }

    public virtual void checkPausePressed()
    {
        int touchCount = Input.touchCount;
        int i;
        Touch touch = default(Touch);
        if (touchCount > 0)
        {
            // The loop stops at the first touch on the pause button, so a tap on it counts
            // whatever other fingers are down.
            for (i = 0; i < touchCount; i++)
            {
                touch = Input.GetTouch(i);
                if (GameObject.Find("Pause_Texture").GetComponent<GUITexture>().HitTest(touch.position))
                    break;
            }
            // touch is either the touch that hit or, if none hit, the last touch, which missed. So
            // this repeats the loop's result. For example, with two touches where only the first
            // is on the button, the loop breaks at i = 0 and this passes.
            if (GameObject.Find("Pause_Texture").GetComponent<GUITexture>().HitTest(touch.position))
            {
                GameObject.Find("_ScriptsObject").GetComponent<PauseMenuScript>().enabled = true;
                GameObject.Find("_ScriptsObject").GetComponent<NewGame>().enabled = false;
                GameObject.Find("Car").GetComponent<Car>().enabled = false;
                // A time scale of 0 stops time-based motion while the pause menu is active.
                Time.timeScale = 0;
            }
        }
        else
        {
            // Escape is read only when no finger is down.
            if (Input.GetKeyDown("escape"))
            {
                GameObject.Find("_ScriptsObject").GetComponent<PauseMenuScript>().enabled = true;
                GameObject.Find("Car").GetComponent<Car>().enabled = false;
                GameObject.Find("_ScriptsObject").GetComponent<NewGame>().enabled = false;
                Time.timeScale = 0;
            }
        }
    }
}
