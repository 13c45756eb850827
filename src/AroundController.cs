/*
 * Entering the trigger hands this object's shift, height and distance to the follow camera as its
 * new targets.
 */
using UnityEngine;

public class AroundController : MonoBehaviour {
	public float height;
	public float distance;
	public float shift = -80;
	void OnTriggerEnter(){
		smoothfollow.self.targetShift = shift;
		smoothfollow.self.targetHeight = height;
		smoothfollow.self.targetDistance = distance;
	}
}
