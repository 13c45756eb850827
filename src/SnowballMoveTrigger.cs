/*
 * On any trigger entry, sets IsScrollBall on each listed snowball's SnowRotate, so every listed
 * snowball needs that component.
 */
using UnityEngine;


public class SnowballMoveTrigger : MonoBehaviour {
	public GameObject []snowball;
	void OnTriggerEnter(){
		foreach (GameObject go in snowball) {
			SnowRotate snowRotate = go.GetComponent<SnowRotate>();
			snowRotate.IsScrollBall = true;
		}
	}
}
