/*
 * Serializable integer min and max pair, editable in the inspector.
 */
using System;

[Serializable]
public class SideIntValue
{
	public int min;

	public int max;
}
