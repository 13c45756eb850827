/*
 * Starts a boss fight on the first entry: it hides the follow camera, shows the chosen opening
 * object and waits for its callback. The callback restores the camera, enables the matching boss
 * under the parent's ObjectUtil and turns on the hurt and warning UI. Any entry while the fight
 * runs stops the player's run and pauses the camera. Disabling hides every opening still shown.
 */
using UnityEngine;

public class EnterBossTrigger : MonoBehaviour {
	public GameObject[] bossOpen;
	public int bossId;

	void OnTriggerEnter(){
		if(!smoothfollow.self.isForestBoss && !smoothfollow.self.isForestBossDead )
		{
			smoothfollow.self.isForestBoss = true;
			smoothfollow.self.isBossAttack = false;
			smoothfollow.self.gameObject.SetActive(false);
			RoadManager.self.ShowBossOpening = true;
			bossOpen[bossId].transform.rotation = Quaternion.identity;
			bossOpen[bossId].SetActive(true);
			TreeBossOpen bossOpenControl = bossOpen[bossId].GetComponent<TreeBossOpen>();
			bossOpenControl.OnBossEvent = OpenAnimationOver;
		}
		if(smoothfollow.self.isForestBoss)
		{
			Player.self.stopRunInBossLevel = true;
			smoothfollow.self.isPauseCamera = true;
		}
		
	}
	private void OpenAnimationOver()
	{
		RoadManager.self.ShowBossOpening = false;
		bossOpen[bossId].SetActive(false);
		smoothfollow.self.gameObject.SetActive(true);
		smoothfollow.self.isBossAttack = true;
		ObjectUtil obj = (this.transform.parent).GetComponent<ObjectUtil>();
		obj.boss[bossId].SetActive(true);
		LTUIInterface.instance.setRoleHurt(true);
		LTUIInterface.instance.setWarning(true);
	}
	
	private void OnDisable()
	{
		for(int i=0;i<bossOpen.Length;i++)
		{
			if(bossOpen[i]!=null && bossOpen[i].activeSelf)
			{
				bossOpen[i].SetActive(false);
			}
		}
	}
}
