// Part of the plain stand-in for the Unity engine: hides a field from Unity's editor; nothing here shows fields.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
