/*
 * Each frame, casts a 100-unit ray forward from this object and draws it for debugging. When the
 * hit object's name equals TriggerDirectioncheck.nextTriggerName, it clears the WrongWayText
 * label.
 */
using UnityEngine;

[System.Serializable]
public class RaycastScript : MonoBehaviour
{

	// Update is called once per frame
	public void Update ()
	{
	
		Debug.DrawRay(transform.position, transform.forward * 100, Color.blue);
		
		RaycastHit hit;
		
		if (Physics.Raycast (transform.position, transform.forward, out hit, 100))
		{
			
			if(hit.collider.gameObject.name == TriggerDirectioncheck.nextTriggerName)
			{
				GameObject obj = GameObject.Find("WrongWayText");
				obj.GetComponent<GUIText>().text = string.Empty;
			}
			
		}
		
	}


	
}
