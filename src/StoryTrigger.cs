/*
 * Advances the StoryInfo chosen by id each time something enters. It first starts the task tied to
 * that id, then, if story steps remain, shows the current step's UI and moves progress forward by
 * one. Once progress reaches the config length, later entries only restart the task.
 */
using UnityEngine;

public class StoryTrigger : MonoBehaviour
{
    public int id;

    void OnTriggerEnter()
    {
        StoryInfo info = Player.self.storyManager.storyInfo[id];

        CheckTaskAndEnemyLevelUp(info);

        if (info.progress < info.storyConfig.Length)
        {
            StoryConfig config = info.storyConfig[info.progress];
            LTUIInterface.instance.setXiaLaKuang(config.storyType);
            // The instruction index is the story type's numeric value minus one.
            LTUIInterface.instance.setInstructGame((int)config.storyType - 1);
            if (config.storyType == UIStoryType.Story7_ZhongLuDaHunZhan)
            {
                RoadManager.self.teamTutorialUsed = true;
            }
            info.progress++;
        }
    }

    /// <summary>
    /// Ids 4 to 7 each start a task: the first visit (progress 0) uses a 5 s start delay, and later
    /// visits of ids 6 and 7 use shorter ones. Other ids start nothing.
    /// </summary>
    void CheckTaskAndEnemyLevelUp(StoryInfo storyInfo)
    {
        if (id == 6)
        {
            int min, max;
            // The task range is 1 to 8 when the next road is a forest disaster, otherwise 1 to 4.
            if (RoadManager.self.GetNextRoadConfig().IsForestDisaster())
            {
                min = 1;
                max = 8;
            }
            else
            {
                min = 1;
                max = 4;
            }
            if (storyInfo.progress == 0)
            {
                Player.self.taskManager.OnStart(min, max, 5f, true);
            }
            else
            {
                Player.self.taskManager.OnStart(min, max, RoadManager.self.startDelayTime, true);
                // The road manager's start delay is used once here, then set to 0.1 s for later
                // starts.
                RoadManager.self.startDelayTime = 0.1f;
            }
            Player.self.taskManager.CreateTaskStoneId();
        }
        else if (id == 7)
        {
            if (storyInfo.progress == 0)
            {
                Player.self.taskManager.OnStartEnemyLevelUp(5f);
            }
            else
            {
                Player.self.taskManager.OnStartEnemyLevelUp(0.1f);
            }
        }
        else if (id == 5)
        {
            if (storyInfo.progress == 0)
            {
                Player.self.taskManager.OnStart(5f, false);
            }
            else
            {
                Player.self.taskManager.OnStart(5f, false);
            }
        }
        else if (id == 4)
        {
            if (storyInfo.progress == 0)
            {
                Player.self.taskManager.OnStart(9, 9, 5f, false);
            }
            else
            {
                Player.self.taskManager.OnStart(9, 9, 5f, false);
            }
        }
    }
}
