/*
 * Per-level stone flight time, collider time, gravity and lateral acceleration range.
 */
using System;

[Serializable]
public class StoneLevelAttribute
{
	public float totalTime;

	public float attackTime;

	public float gravity;

	public SideFloatValue acceleration;
}
