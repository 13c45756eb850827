/*
 * Any collider entering ends tutorial mode: road protection is dropped, HP is refilled, tools are
 * shown and the run panel is told to refresh.
 */
using UnityEngine;

public class TutorialEndTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider collider){
		RoadManager.self.isPlayerProtect = false;
		RoadManager.self.IsTutorial = false;
		Player.self.attribute.CurHp = Player.self.attribute.MaxHp;
		UIGameRun.instance.SetToolsVisible(true);
		LTUIManager.instance.GetPanel("GameRunPanel").SendMessage("FlushAll");
	}
}
