/*
 * Serializable skill data: names, model, effect, camera move and duration, defaulting to 5.
 */
using UnityEngine;

[System.Serializable]
public class SkillInfo
{
	public string[] skillName;
	public GameObject model;
	public GameObject effect;
	public Vector3 cameraMove;
	public float duration = 5;

	[HideInInspector]
	public bool isCharacter;
}
