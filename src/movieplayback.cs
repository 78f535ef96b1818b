/*
 * Splash step that locks autorotation, keeps the screen awake, records platform and ad
 * preferences, plays an intro movie, then loads scene 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class movieplayback : MonoBehaviour {

	public bool useiAD = false;
    private bool isAndroid = false;

	public virtual void Awake () {
        iPhoneKeyboard.autorotateToPortrait = false;
        iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
        iPhoneKeyboard.autorotateToLandscapeRight = false;
        iPhoneKeyboard.autorotateToLandscapeLeft = false;

		iPhoneSettings.screenCanDarken = false; // don't turn off screen in middle of game

        // The Android result goes both to PlayerPrefs and to a field that Start reads.
        if (Application.platform == RuntimePlatform.Android)
        {
            PlayerPrefs.SetInt("_kIsPlayerAndroid", 1);
            this.isAndroid = true;
        }
        else
        {
            this.isAndroid = false;
            PlayerPrefs.SetInt("_kIsPlayerAndroid", 0);
        }
    }
	
	public virtual IEnumerator Start () {
        // Awake has already set isAndroid, so the ad flag is 1 only when not on Android and useiAD
        // is true, and 0 otherwise.
        if(!this.isAndroid)
            if (useiAD)
                PlayerPrefs.SetInt("_kuseiAD", 1); // use iAd (Apple Ad)
            else
                PlayerPrefs.SetInt("_kuseiAD", 0); // don't use iAd (Apple Ad)
        else
            PlayerPrefs.SetInt("_kuseiAD", 0);

        yield return new WaitForSeconds (0.8f);
		// The movie plays with its controls hidden, scaled to fit without cropping, on a black
		// background.
		iPhoneUtils.PlayMovie("dormetor_advert1.mp4", Color.black, iPhoneMovieControlMode.Hidden, iPhoneMovieScalingMode.AspectFit);
		
		yield return new WaitForSeconds (0.05f);
		Application.LoadLevel(1);
		
		Destroy(gameObject);
	}

}
