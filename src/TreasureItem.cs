/*
 * A serializable treasure definition whose unlock flag is stored in PlayerPrefs under the id plus
 * "_unlocked". A shared stored count, CurTreasure, tracks how many treasures have been unlocked.
 */
using System;
using UnityEngine;

[Serializable]
public class TreasureItem
{
	[SerializeField ()]
	public string id;
	[SerializeField ()]
	public string name;
	[SerializeField ()]
	public string description;
	[SerializeField ()]
	public string imageName;

	public int Unlocked{
		get{return int.Parse(MD5Code.Decode (PlayerPrefs.GetString (MD5Code.Encode (id + "_unlocked"), MD5Code.Encode ("0"))));}
	}

	public static void SetUnlockById (string _id)
	{
		// The count rises only on the first unlock of a given id, so repeat calls leave it
		// unchanged.
		if (int.Parse(MD5Code.Decode (PlayerPrefs.GetString (MD5Code.Encode (_id + "_unlocked"), MD5Code.Encode ("0")))) != 1) {
			PlayerPrefs.SetString (MD5Code.Encode(_id + "_unlocked"), MD5Code.Encode("1"));
			CurTreasure++;
		}
	}

	public static int CurTreasure {
		get{return int.Parse(MD5Code.Decode (PlayerPrefs.GetString (MD5Code.Encode ( "current_treasure"), MD5Code.Encode ("0"))));}
		set{PlayerPrefs.SetString (MD5Code.Encode("current_treasure"), MD5Code.Encode(""+value));}
	}
}
