/*
 * Collects garbage, waits one second, loads scene 2, then destroys the main camera and this
 * object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SceneResetLoader : MonoBehaviour {

	public virtual IEnumerator Start(){
		System.GC.Collect();
		
		yield return new WaitForSeconds (1f);
		Application.LoadLevel(2);
		
		Destroy(GameObject.Find("Main Camera"));
		Destroy(gameObject);
	}

}
