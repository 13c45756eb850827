/*
 * Serializable record of a chest entry: id, integer probability and amount.
 */
using LitJson;
using System;

[Serializable]
public class ChestItem
{
	[UnityEngine.SerializeField]
	public string id;
	[UnityEngine.SerializeField]
	public int probability;
	[UnityEngine.SerializeField]
	public int amount;
}
