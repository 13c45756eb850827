/*
 * Entering an ENTER trigger switches the player to fog mode, copies the current fog end and clears
 * to a solid colour; an EXIT trigger restores the skybox.
 */
using UnityEngine;

public class FogTrigger : MonoBehaviour {
	public enum FogType
	{
		ENTER = 0,
		EXIT 
			
	}
	public FogType fogType = FogType.ENTER;
	void OnTriggerEnter(){
		Player.self.isFogMode = fogType == FogType.ENTER;
		if(Player.self.isFogMode)
		{
			smoothfollow.self.curFogEnd = smoothfollow.self.curAttribute.fogEnd;
			smoothfollow.self.startCamera.camera.clearFlags = CameraClearFlags.SolidColor;
		}else
			smoothfollow.self.startCamera.camera.clearFlags = CameraClearFlags.Skybox;
	}
}
