/*
 * Seeds default steering, throttle and sound preferences, writing each only when its key is absent
 * so values already stored survive.
 */
using UnityEngine;

[System.Serializable]
public class Initial_PlayerPref_Values : MonoBehaviour {

	public virtual void Start () {

		if (!PlayerPrefs.HasKey("_kSteerOption"))
            PlayerPrefs.SetInt("_kSteerOption", 12);

		if(!PlayerPrefs.HasKey("_kThrottleOption"))
			PlayerPrefs.SetInt("_kThrottleOption", 22);

		if (!PlayerPrefs.HasKey("_kAllSoundsOption")) // set all sounds on
			PlayerPrefs.SetInt("_kAllSoundsOption", 1);

	}

}
