/*
 * Entering the trigger switches the camera's level settings and the player's level to toLevel.
 */
using UnityEngine;

public class CameraTrigger : MonoBehaviour {
	public int toLevel ;			//进阶到哪个场景
	public CameraAttribute attribute;
	
	void OnTriggerEnter(){
		smoothfollow.self.SetCurAttribute(toLevel);
		Player.self.curLevel = toLevel;
	}
}
