/*
 * Closes the player's current task, passing true, whenever anything enters this trigger.
 */
using UnityEngine;

public class TaskFailed : MonoBehaviour
{
    void OnTriggerEnter()
    {
        Player.self.taskManager.OnClose(true);
    }
}
