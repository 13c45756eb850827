/*
 * Shows the day's three mission treasures and how many are complete, then hides itself after three
 * seconds. It reads every value from DailyOnLine.self, which must already hold today's indices.
 */
using UnityEngine;
using System.Collections;

public class DailyMissionPanel : MonoBehaviour {
	public static DailyMissionPanel self;
	public GameObject dialog;
	public UISprite[] treasureSprites;
	public GameObject[] completeSprites;
	public Color fromColor, toColor;
	public Vector3 fromScale, toScale;

	void Awake(){
		self = this;
	}

	public void ShowDialog(){
		// FirstPlayToday is 0 when the dialog shouldn't show for today.
		if(DailyOnLine.self.FirstPlayToday==0)
			return;
		dialog.SetActive(true);
		// The index is padded to two digits, so index 5 gives the sprite name "treasures05".
		treasureSprites[0].spriteName = "treasures"+string.Format("{0:D2}", DailyOnLine.self.DailyMissionIndex1);
		treasureSprites[1].spriteName = "treasures"+string.Format("{0:D2}", DailyOnLine.self.DailyMissionIndex2);
		treasureSprites[2].spriteName = "treasures"+string.Format("{0:D2}", DailyOnLine.self.DailyMissionIndex3);
		int comp = DailyOnLine.self.DailyMissionComplete;
		// The count maps to marks: 0 shows none, 1 to 2 shows one, 3 to 6 shows two, and 7 or more
		// shows all three. For example, comp 4 lights the first two.
		if(comp<1){
			completeSprites[0].SetActive(false);
			completeSprites[1].SetActive(false);
			completeSprites[2].SetActive(false);
		}else if(comp<3){
			completeSprites[0].SetActive(true);
			completeSprites[1].SetActive(false);
			completeSprites[2].SetActive(false);
		}else if(comp<7){
			completeSprites[0].SetActive(true);
			completeSprites[1].SetActive(true);
			completeSprites[2].SetActive(false);
		}else{
			completeSprites[0].SetActive(true);
			completeSprites[1].SetActive(true);
			completeSprites[2].SetActive(true);
		}
		StartCoroutine(HideDialog());
	}

	IEnumerator HideDialog(){
		// The two waits add up to a three-second delay before hiding.
		yield return new WaitForSeconds(2);
		yield return new WaitForSeconds(1);
		dialog.SetActive(false);
	}
}
