/*
 * Plays a named stand or broken animation; SetBroke plays the broken clip only once, until Reset
 * restores standing.
 */
using UnityEngine;

public class Decoration : MonoBehaviour {
	public Animation ani;
	public string standName;
	public string brokeName;
	private bool isBroken;
	
	public void SetBroke()
	{
		if(isBroken)
			return;
		else
		{
			isBroken = true;
			PlayBroke();
		}
	}
	public void Reset()
	{
		isBroken = false;
		PlayStand();
	}
	
	private void PlayStand()
	{
		ani.Play(standName);
	}

	private void PlayBroke()
	{
		ani.Play(brokeName);
	}
}
