/*
 * Copies its shift, height and distance into smoothfollow's targets, which the follow step then
 * eases toward.
 */
using UnityEngine;

public class DeadCamera : MonoBehaviour {
	public float shift;			//相机横移
	public float height;		//相机高度
	public float distance;		//相机距离
	
	public void SetCameraMove(){
		smoothfollow.self.targetShift = shift;
		smoothfollow.self.targetHeight = height;
		smoothfollow.self.targetDistance = distance;
	}
}
