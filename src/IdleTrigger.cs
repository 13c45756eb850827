/*
 * On any trigger entry, sends an Active message to the parent.
 */
using UnityEngine;

public class IdleTrigger : MonoBehaviour {
	public Transform standPoint;

	
	void Start()
	{
		
	}
	
	void OnTriggerEnter(){
		base.transform.parent.SendMessage("Active");
	}
}
