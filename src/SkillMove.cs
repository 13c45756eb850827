/*
 * Start speed, acceleration and distance that SuperSkill uses to advance its collider.
 */
using UnityEngine;

[System.Serializable]
public class SkillMove
{
	public float startSpeed;
	public float accelerate;
	public float distance;
}
