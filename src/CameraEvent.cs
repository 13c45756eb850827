/*
 * Defines a serializable set of per-level fog, background, bloom and camera-follow values. Also
 * holds a singleton component whose methods hand camera control back to smoothfollow or raise an
 * attack flag that OnEnable clears.
 */
using UnityEngine;

[System.Serializable]
public class CameraAttribute{
	public Color fogColor;
	public float fogStart;
	public float fogEnd;
	/// <summary>
	/// smoothfollow eases the live fog end toward this value each frame rather than jumping to it.
	/// </summary>
	public float targetFogEnd;
	public Color backgroudColor;
	public float bloomIntensity;
	
	
	public float distance = 35;		//相机离角色的距离
	public float height = 5;		//相机的高度
	
	public float heightDamping = 30;
	public float rotationDamping = 4;
	
	public float cameraFarValue = 600;
	public float jumpSpeed = 10;
}

public class CameraEvent : MonoBehaviour {
	public static CameraEvent self;
	public bool isPlayAttack;

	
	void Awake(){
		self = this;
	}
	
	void OnEnable(){
		isPlayAttack = false;
	}
	
	void CameraMoveEnd(){
		smoothfollow.self.isBossAttack = true;
		smoothfollow.self.isCameraFreeMove = false;
	}
	
	void PlayAttack(){
		isPlayAttack = true;
	}
}
