/*
 * Recognises a quick single-finger tap: a release within 0.2 seconds of the press starts a
 * one-second lockout, which Update counts down, and presses are ignored until it ends.
 */
using UnityEngine;

public class AccelerationButton : MonoBehaviour {
	private Vector2 pressPosition = Vector2.zero;
	private float pressTime = 0;
	private float attackInterval;
	void OnPress (bool isPress){
		if (attackInterval > 0) {
			return;
				
		}
		if (isPress&&Input.touchCount == 1) {
				pressPosition = Input.touches[0].position;
			pressTime = Time.realtimeSinceStartup;
		} else {
			if(pressTime+0.2f > Time.realtimeSinceStartup){
				pressTime = -1;
				attackInterval = 1;
			}
		}
	}
	/// <summary>
	/// 判断是否多触
	/// </summary>
	void Update () {
		attackInterval -= Time.deltaTime;
		if(pressTime+0.2f > Time.realtimeSinceStartup){
			// && binds tighter than ||, so the tap is cancelled when one finger moves over 10
			// pixels or when a second finger lands.
			if(Input.touchCount==1 && Vector2.Distance(pressPosition,Input.touches[0].position)>10 || Input.touchCount > 1){
				pressTime = -1;
			}
		}else if(pressTime > 0){
			pressPosition = Vector2.zero;
			pressTime = -1;
		}
	}
}
