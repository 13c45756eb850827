/*
 * A serializable mission definition whose progress and completion state are kept in PlayerPrefs
 * under keys built from its id. Setting CurProgress to exactly progress marks the mission complete
 * and adds each reward's amount to a stored total keyed by the reward id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MissionItem
{
	[SerializeField ()]
	public string id;
	[SerializeField ()]
	public string name;
	[SerializeField ()]
	public string description;
	[SerializeField ()]
	public int number;
	[SerializeField ()]
	public int progress;
	[SerializeField ()]
	public int order;
	[SerializeField ()]
	public int score;
	[SerializeField ()]
	public List<RewardItem> rewards;

	public RewardItem this [int index] { 
		get{ return (RewardItem)rewards [index]; }
	}

	public int CurProgress {
		// Values are saved as strings through MD5Code.Encode, and a missing key reads as 0.
		get{return int.Parse(MD5Code.Decode (PlayerPrefs.GetString (MD5Code.Encode (id + "_cur_progress"), MD5Code.Encode ("0"))));}
		set{ 
			PlayerPrefs.SetString (MD5Code.Encode(id + "_cur_progress"), MD5Code.Encode(""+value)); 
			// Rewards are granted once, when the value first lands exactly on progress, so jumping
			// past it changes the count.
			if(value == progress && Completed != 1) {
				SetCompleteById(id);
				MissionComplete();
			}
		}
	}

	public int Completed{
		get{return int.Parse(MD5Code.Decode (PlayerPrefs.GetString (MD5Code.Encode (id + "_completed"), MD5Code.Encode ("0"))));}
		set{PlayerPrefs.SetString (MD5Code.Encode(id + "_completed"), MD5Code.Encode(""+value));}
	}

	public void AddReward (RewardItem ri)
	{
		// The list is created the first time a reward is added.
		if (rewards == null) {
			rewards = new List<RewardItem> ();
		}
		rewards.Add (ri);
	}

	public void MissionComplete ()
	{
		// rewards must not be null here, since its Count is read directly.
		int count = rewards.Count;
		for (int i = 0; i < count; i++) {
			RewardItem r = (RewardItem)this [i];
			// Amounts add onto the running total. A stored 100 plus a reward of 50 saves 150.
			int curAmount = int.Parse(MD5Code.Decode(PlayerPrefs.GetString (MD5Code.Encode(r.id + "_amount"), MD5Code.Encode("0"))));
			PlayerPrefs.SetString (MD5Code.Encode(r.id + "_amount"), MD5Code.Encode(""+(r.amount + curAmount)));
		}
	}

	public static void SetCompleteById (string _id)
	{
		// Writes "1" only when the mission isn't already marked complete.
		if (int.Parse(MD5Code.Decode (PlayerPrefs.GetString (MD5Code.Encode (_id + "_completed"), MD5Code.Encode ("0")))) != 1) {
			PlayerPrefs.SetString (MD5Code.Encode(_id + "_completed"), MD5Code.Encode("1"));
		}
	}
}
