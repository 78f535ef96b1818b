/*
 * Waits one second after starting, then loads scene 3 through a coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class tempLevel : MonoBehaviour {

	public virtual void Start () {
		StartCoroutine(LoadNewLevel());
	}
	
	public virtual IEnumerator LoadNewLevel () {
		yield return new WaitForSeconds (1f);
		Application.LoadLevel(3);
	}

}
