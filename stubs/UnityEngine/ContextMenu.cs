// Part of the plain stand-in for the Unity engine: puts a method in the editor's context menu; nothing here shows menus.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ContextMenu : Attribute
	{
		public readonly string menuItem;

		public ContextMenu(string name) { menuItem = name; }
	}
}
