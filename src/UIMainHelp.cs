/*
 * Mirrors the about panel for help text. onClose reverses the slide and restarts the hero's
 * looping particles. TweenPositionOver then either swaps back to the main menu, when closepanel is
 * set, or stops and clears those particles.
 */
using UnityEngine;

public class UIMainHelp : MonoBehaviour
{
	public UILabel help;
	public TweenPosition tp;
	/// <summary>
	/// Set by onClose and cleared in TweenPositionOver, so the end of the reverse slide can be told
	/// apart from the end of any other slide.
	/// </summary>
	private bool closepanel;

	// Use this for initialization
	void Start ()
	{
		help.text =  LTUIInterface.instance.GetHelpInfo();
		closepanel = false;
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (LTUIInterface.instance.getState () == LTUIInterface.UIState.Help) {
				onClose ();
				MusicManager.self.playButtonClick ();
			}
		}
	}

	public void onClose ()
	{
		MusicManager.self.PlayDialogOut_In ();
		closepanel = true;
		tp.PlayReverse ();
		int heroId = LTUIInterface.instance.getHeroId ();
		GameObject look = LTUIManager.instance.GetPanel ("MainMenuPanel").GetComponent<UIMainMenu> ().RolesAni [heroId].gameObject;
		ParticleSystem[] par = look.transform.GetComponentsInChildren<ParticleSystem> ();
		for(int i = 0; i < par.Length; i++) {
			if(par[i].loop){
				par[i].Play();
			}
		}
		UIMainMenu.MainMenuState = true;
	}

	public void TweenPositionOver ()
	{
		int heroId = LTUIInterface.instance.getHeroId ();
		if (closepanel) {
			closepanel = false;
			LTUIManager.instance.HidePanel ("MainHelpPanel", false);
			LTUIManager.instance.ShowPanel ("MainMenuPanel", 100);
		} else {
			GameObject look = LTUIManager.instance.GetPanel ("MainMenuPanel").GetComponent<UIMainMenu> ().RolesAni [heroId].gameObject;
			ParticleSystem[] par = look.transform.GetComponentsInChildren<ParticleSystem> ();
			for(int i = 0; i < par.Length; i++) {
				par[i].Stop();
				par[i].Clear();
			}
		}
	}
}
