/*
 * Entering applies this trigger's level number as the follow camera's current attribute set.
 */
using UnityEngine;

public class LevelTrigger : MonoBehaviour {
	public int level;
	void OnTriggerEnter(){
		smoothfollow.self.SetCurAttribute(level);
	}
}
