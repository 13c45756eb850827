/*
 * Holds road configs and a progress index for each story, reset to zero by Reset, so callers can
 * ask how many empty roads the current story step creates.
 */
using UnityEngine;

[System.Serializable]
public class StoryInfo
{
	public StoryConfig[] storyConfig;
	[HideInInspector]
	public int progress = 0;
}

[System.Serializable]
public class StoryConfig
{
	public UIStoryType storyType;
	public int createRoad;
}

public class StoryManager : MonoBehaviour {
	public StoryInfo[] storyInfo;
	public static StoryManager self;
	void Awake(){
		self = this;
	}

	public void Reset () {
		if(storyInfo != null){
			for(int i=0; i<storyInfo.Length; i++){
				storyInfo[i].progress = 0;
			}
		}
	}

	/// <summary>
	/// Returns createRoad of the config at the story's progress, or 0 once progress passes the last
	/// config. id must be a valid index.
	/// </summary>
	public int GetCreateEmptyRoadCount(int id){
		
		if(storyInfo[id].progress < storyInfo[id].storyConfig.Length){
			StoryConfig sc = storyInfo[id].storyConfig[storyInfo[id].progress];
			return sc.createRoad;
		}
		return 0;
	}
	
	
}
