/*
 * Starts the player's task manager when this trigger is entered.
 */
using UnityEngine;

public class PalaceTask : MonoBehaviour {

    void OnTriggerEnter(){
        // 触发宫殿任务
        Player.self.taskManager.OnStart(0.1f, false);
    }
}
