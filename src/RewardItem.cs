/*
 * A serializable reward entry: an id and an amount.
 */
using System;
using UnityEngine;

[Serializable]
public class RewardItem
{
	[SerializeField ()]
	public string id;
	[SerializeField ()]
	public int amount;
}
