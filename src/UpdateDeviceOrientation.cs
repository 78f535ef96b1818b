/*
 * Each frame, moves the main camera viewport up while a stored preference says an ad is visible.
 * On Android it quits on Home or Escape, and elsewhere it follows the physical landscape
 * orientation. Start collects garbage, waits a frame, and only then reads the platform flag.
 */
using UnityEngine;
[System.Serializable]
public class UpdateDeviceOrientation : MonoBehaviour
{
    bool isAndroid;
    int iAD_height_gap;
    public virtual System.Collections.IEnumerator Start()
    {
        System.GC.Collect();
        iAD_height_gap = 0;
        isAndroid = false;
        // Until checkPlatform runs after this yield, Update treats the device as non-Android.
        yield return null;
        checkPlatform();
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
        if (PlayerPrefs.HasKey("_kiAdIsVisible"))
        {
            if (PlayerPrefs.GetInt("_kiAdIsVisible") == 1)
            {
                iAD_height_gap = 70;
                // The viewport starts 8% of the screen height above the bottom, and it resets to
                // full screen when the preference is 0.
                Camera.main.rect = new Rect(0, 0.08f, 1, 1);
            }
            else
            {
                iAD_height_gap = 0;
                Camera.main.rect = new Rect(0, 0, 1, 1);
            }
        }
        if (isAndroid)
        {
            if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
        else
        {
            // Only the two landscape orientations change the screen, so portrait, face-up and
            // other readings keep the current orientation.
            if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
            {
                Screen.orientation = ScreenOrientation.LandscapeLeft;
            }
            else
            {
                if (Input.deviceOrientation == DeviceOrientation.LandscapeRight)
                {
                    Screen.orientation = ScreenOrientation.LandscapeRight;
                }
            }
        }
    }
}
