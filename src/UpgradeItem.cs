/*
 * A serializable upgrade whose level is stored in PlayerPrefs under the id plus "_level". Static
 * tables hold cost and effect values, and two stored counters record how often any upgrade's level
 * is set to 1 or to 5.
 */
using System;
using UnityEngine;

[Serializable]
public class UpgradeItem
{
    [SerializeField ()]
    public string id;
    [SerializeField ()]
    public string name;
    [SerializeField ()]
    public string description;

    /// <summary>
    /// levelCost has five entries, while each effect table has six.
    /// </summary>
    public static int[] levelCost = new int[]{ 500, 750, 1500, 3000, 5000 };
	public static int[] magnetLastTime = new int[]{ 0, 1, 3, 6, 10, 15 };
	public static int[] invincibleLastTime = new int[]{ 0, 1, 2, 3, 4, 6 };
	public static int[] luckyIncrease = new int[]{ 0, 1, 3, 6, 10, 15 };
	public static int[] vitalIncrease = new int[]{ 0, 1, 2, 3, 4, 5 };
	public int Level {
		get{return int.Parse(MD5Code.Decode (PlayerPrefs.GetString (MD5Code.Encode (id + "_level"), MD5Code.Encode ("0"))));}
		set{ 
			PlayerPrefs.SetString (MD5Code.Encode(id + "_level"), MD5Code.Encode(""+value)); 
			// The counters rise on every assignment of 5 or 1, so setting the same level twice
			// counts twice.
			if(value==5)
				CurLevel5++;
			if(value==1)
				CurLevel1++;
		}
	}
    
	public static int GetLevelById (string _id)
	{
		// Reads the same key as Level without needing an instance.
		return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode(_id + "_level"), MD5Code.Encode("0"))));
	}

    public static int CurLevel5 { 
		get{return int.Parse(MD5Code.Decode (PlayerPrefs.GetString (MD5Code.Encode ( "current_level5"), MD5Code.Encode ("0"))));}
		set{PlayerPrefs.SetString (MD5Code.Encode("current_level5"), MD5Code.Encode(""+value));}
	}
	public static int CurLevel1 {
		get{return int.Parse(MD5Code.Decode (PlayerPrefs.GetString (MD5Code.Encode ( "current_level1"), MD5Code.Encode ("0"))));}
		set{PlayerPrefs.SetString (MD5Code.Encode("current_level1"), MD5Code.Encode(""+value));}
	}
}
