/*
 * Places BossManager's shared story enemy at enemyTrans when this trigger is enabled, turned 180
 * degrees around the vertical axis. When something enters, the enemy starts running and takes
 * enemyTrans's own rotation. Disabling the trigger removes the enemy again.
 */
using UnityEngine;

public class StoryTauntTrigger : MonoBehaviour
{
    public Transform enemyTrans;

    void OnTriggerEnter()
    {
        StoryTauntEnemy storyTaunt = BossManager.self.storyEnemy.GetComponent<StoryTauntEnemy>();
        storyTaunt.StartRun();
        BossManager.self.storyEnemy.transform.rotation = enemyTrans.rotation;
    }

    void OnEnable() {
        // Without a player nothing is placed.
        if (Player.self != null)
        {
            BossManager.self.storyEnemy.SetActive(true);
            BossManager.self.storyEnemy.transform.position = enemyTrans.position;

            StoryTauntEnemy storyTaunt = BossManager.self.storyEnemy.GetComponent<StoryTauntEnemy>();
            storyTaunt.Reset();
            BossManager.self.storyEnemy.transform.rotation = Quaternion.Euler(enemyTrans.eulerAngles.x, enemyTrans.eulerAngles.y + 180, enemyTrans.eulerAngles.z);
        }
    }

    void OnDisable()
    {
        // Teardown runs only while the enemy is still active, so a repeated disable or an already
        // hidden enemy does nothing.
        if (Player.self != null&& BossManager.self.storyEnemy!= null &&BossManager.self.storyEnemy.activeSelf)
        {
            StoryTauntEnemy storyTaunt = BossManager.self.storyEnemy.GetComponent<StoryTauntEnemy>();
            storyTaunt.DestroyHero();
            BossManager.self.storyEnemy.SetActive(false);
        }   
    }
}
