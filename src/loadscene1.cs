/*
 * Resets the iPod control preference to 0, waits three seconds, loads scene 2, then collects
 * garbage and destroys the camera and itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loadscene1 : MonoBehaviour {

	public virtual IEnumerator Start () {
		PlayerPrefs.SetInt("_kIpodControlOption", 0);
		yield return new WaitForSeconds (3f);
		Application.LoadLevel(2);
		yield return null;
		
		System.GC.Collect();
		Destroy(GameObject.Find("Main Camera"));
		Destroy(gameObject);
	}

}
