/*
 * Tracks a per-day flag for VIP use, stored under its own keys the same way DailyOnLine stores its
 * values. Start sets FirstPlayToday to 1 when the saved day differs from today.
 */
using UnityEngine;

public class DailyVip : MonoBehaviour {
	public static DailyVip self;
	public int FirstPlayToday{
		get{return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("vip_first_play_today"), MD5Code.Encode("0"))));}
		set{PlayerPrefs.SetString(MD5Code.Encode("vip_first_play_today"), MD5Code.Encode(""+value));}
	}
	int DailyDate{
		// The -1 default makes the first launch count as a new day.
		get{return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("vip_daily_date"), MD5Code.Encode("-1"))));}
		set{PlayerPrefs.SetString(MD5Code.Encode("vip_daily_date"), MD5Code.Encode(""+value));}
	}

	void Awake(){
		self = this;
	}

	void Start(){
		if(System.DateTime.Now.DayOfYear!=DailyDate){
			DailyDate = System.DateTime.Now.DayOfYear;
			FirstPlayToday = 1;
		}
	}
}
