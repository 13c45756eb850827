/*
 * A serializable record holding an id, name and description.
 */
using System;
using UnityEngine;

[Serializable]
public class GeneralItem
{
	[SerializeField ()]
	public string id;
	[SerializeField ()]
	public string name;
	[SerializeField ()]
	public string description;
}
