/*
 * Plays one of two inspector-named clips, run or jump, on the assigned Animation.
 */
using UnityEngine;

public class ChangeControl : MonoBehaviour {
	
	public string runName;
	public string jumpName;
	public Animation ani;
	
	void Awake(){
	}
	
	public void PlayRun(){
		ani.Play(runName);
	}
	
	public void PlayJump(){
		ani.Play(jumpName);
	}
}
