/*
 * Serializable float min and max bounding a Random.Range pick.
 */
using System;

[Serializable]
public class SideFloatValue
{
	public float min;

	public float max;
}
