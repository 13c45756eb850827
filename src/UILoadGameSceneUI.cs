/*
 * Drives the loading bar while a level loads, then leaves the loading panel according to the
 * previous UI state once loading reports done. Coming from StartGame or NewGame, it opens and
 * refreshes the upgrade panel, unpauses the game, and plays the current hero's animation pair and
 * selection sound. Coming from UpdateHero, it only hides the panel.
 */
using UnityEngine;

public class UILoadGameSceneUI : MonoBehaviour
{
	public GameObject progressBar;

	public UILabel process;

	public UISlider processSlider;

	private float uptime;

	// Use this for initialization
	void Start ()
	{
		SetProgress (0.1f);
		progressBar.SetActive (true);
		uptime = 0;
	}

	void Update ()
	{
		float progressArg = LTUIInterface.instance.GetLevelLoadProgress ();
		if (progressArg < 1f) {
			uptime += Time.deltaTime * 0.1f;
			// Until loading completes, the bar uses the larger of elapsed time at 0.1 per second
			// and real progress, scaled to at most 70%; for example, after 3 s with progress 0.5
			// it shows 0.35.
			SetProgress (Mathf.Clamp01 (Mathf.Max (uptime, LTUIInterface.instance.GetLevelLoadProgress ())) * 0.7f);
		} else if (LTUIInterface.instance.getPreState () == LTUIInterface.UIState.StartGame
		           || LTUIInterface.instance.getPreState () == LTUIInterface.UIState.NewGame) {
			LTUIManager.instance.HidePanel ("LoadingGameResourcePanel", false);
			uptime = 0;
			LTUIManager.instance.ShowPanel ("UpdatePropertyPanel", 0);
			LTUIInterface.instance.setGameRunPause(false);
			UIUpdateHero updatedHero = LTUIManager.instance.GetPanel ("UpdatePropertyPanel").GetComponent<UIUpdateHero> ();
			LTUIManager.instance.GetPanel ("UpdatePropertyPanel").SendMessage ("FlushAll");
			updatedHero.ConditionToGantanhao ();
			if (updatedHero != null) {
				GameObject look = updatedHero.roles.gameObject;
				Animation ani = updatedHero.GetComponent<Animation> ();
				GameObject[] OtherRole = updatedHero.GetAnim ();
				if (look != null) {
					look.SetActive (true);
					int heroId = LTUIInterface.instance.getHeroId ();
					ani = OtherRole [heroId].animation;
					if (ani != null) {
						// actionName[1] plays once, and actionName[0] is queued to follow it.
						ani.Play (UIconfig.actionName [1]);
						ani.PlayQueued (UIconfig.actionName [0]);
					}
				}
			}
			MusicManager.self.PlayPlayerChoose(LTUIInterface.instance.getHeroId()+1);
		} else if (LTUIInterface.instance.getPreState () == LTUIInterface.UIState.UpdateHero) {
			LTUIManager.instance.HidePanel ("LoadingGameResourcePanel", false);
			uptime = 0;
		}
	}

	public void SetProgress (float p)
	{
		processSlider.value = p;
		// The cast truncates, so 0.999 shows as 99%.
		process.text = "Loading..." + (int)(p * 100) + "%";
	}
}
