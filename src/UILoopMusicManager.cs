using UnityEngine;

public class UILoopMusicManager : MonoBehaviour {
	public static UILoopMusicManager self;
	// custom ambient sound for that scene
	public AudioClip UIback;

	// Use this for initialization
	void Start () {
		self = this;
	}

	public void PlayUIBackMusic()
	{
		// Music plays only when IsSoundOn is true; PauseUIBackMusic does not check it.
		if (LTUIInterface.instance.IsSoundOn) {
			audio.clip = UIback;
			audio.loop = true;
			audio.Play ();
		}
	}

	public void PauseUIBackMusic()
	{
		audio.Pause ();
	}

	public void ReplayUIBackMusic()
	{
		if (LTUIInterface.instance.IsSoundOn) {
			audio.Play ();
		}
	}

	public void StopUIBackMusic()
	{
		if (LTUIInterface.instance.IsSoundOn) {
			audio.Stop();
		}
	}
}
