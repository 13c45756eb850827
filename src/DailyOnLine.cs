/*
 * Each int setting is stored in PlayerPrefs as a string, with both key and value passed through
 * MD5Code.Encode, and is read back with Decode and int.Parse. Start runs once per scene load,
 * compares the saved day against today, and on a new day saves fresh values before it opens
 * DailyMissionPanel.
 */
using UnityEngine;

/// <summary>
/// Resets the daily missions when the day of year changes, draws three distinct mission indices and shows them.
/// </summary>
public class DailyOnLine : MonoBehaviour {
	public static DailyOnLine self;
	public int FirstPlayToday{
		get{return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("first_play_today"), MD5Code.Encode("0"))));}
		set{PlayerPrefs.SetString(MD5Code.Encode("first_play_today"), MD5Code.Encode(""+value));}
	}
	public int DailyMissionComplete{
		get{return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("daily_mission_complete"), MD5Code.Encode("0"))));}
		set{PlayerPrefs.SetString(MD5Code.Encode("daily_mission_complete"), MD5Code.Encode(""+value));}
	}
	public int DailyMissionIndex1{
		get{return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("daily_mission_index1"), MD5Code.Encode("0"))));}
		set{PlayerPrefs.SetString(MD5Code.Encode("daily_mission_index1"), MD5Code.Encode(""+value));}
	}
	public int DailyMissionIndex2{
		get{return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("daily_mission_index2"), MD5Code.Encode("0"))));}
		set{PlayerPrefs.SetString(MD5Code.Encode("daily_mission_index2"), MD5Code.Encode(""+value));}
	}
	public int DailyMissionIndex3{
		get{return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("daily_mission_index3"), MD5Code.Encode("0"))));}
		set{PlayerPrefs.SetString(MD5Code.Encode("daily_mission_index3"), MD5Code.Encode(""+value));}
	}

	int DailyDate{
		// The default of -1 never matches a DayOfYear, so the first run always counts as a new
		// day.
		get{return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("daily_date"), MD5Code.Encode("-1"))));}
		set{PlayerPrefs.SetString(MD5Code.Encode("daily_date"), MD5Code.Encode(""+value));}
	}

	void Awake(){
		self = this;
	}

	void Start(){
		// Only the day of the year is compared, not the full date.
		if(System.DateTime.Now.DayOfYear!=DailyDate){
			DailyDate = System.DateTime.Now.DayOfYear;
			FirstPlayToday = 1;
			DailyMissionComplete = 0;
			int m1 = GetMissionIndex();
			// m2 starts equal to m1 so the loop draws at least once and redraws until the two
			// differ.
			int m2 = m1;
			while(m2==m1){
				m2 = GetMissionIndex();
			}
			int m3 = m1;
			while(m3==m1 || m3==m2){
				m3 = GetMissionIndex();
			}
			DailyMissionIndex1 = m1;
			DailyMissionIndex2 = m2;
			DailyMissionIndex3 = m3;
			// DailyMissionPanel.self must already be set by its Awake by this point.
			DailyMissionPanel.self.ShowDialog();
		}
	}

	int GetMissionIndex(){
		// The integer Random.Range excludes its maximum, so indices run from 2 to 30. That gives
		// 29 values, so the loops that look for distinct indices always end.
		return Random.Range(2, 31);
	}
}
