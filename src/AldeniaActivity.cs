/*
 * Serializable pair of an int status and an AldeniatActivityData payload.
 */
using System;

[Serializable]
public class AldeniaActivity
{
	public int status;
	public AldeniatActivityData data;
}
