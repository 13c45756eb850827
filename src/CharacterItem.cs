/*
 * Serializable record holding a character's id, name and integer price.
 */
using LitJson;
using System;

[Serializable]
public class CharacterItem
{
	[UnityEngine.SerializeField]
	public string id;
	[UnityEngine.SerializeField]
	public string name;
	[UnityEngine.SerializeField]
	public int price;
}
