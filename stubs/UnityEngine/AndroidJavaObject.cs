// Part of the plain stand-in for the Unity engine: a Java object on Android. Off Android the scripts do not reach it;
// it keeps its class name and its calls throw.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		internal string className;

		public void CallStatic(string methodName, params object[] args) { throw NotHere(); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { throw NotHere(); }
		public FieldType GetStatic<FieldType>(string fieldName) { throw NotHere(); }

		public void Dispose() { }

		public override string ToString() { return GetType().Name + " " + className; }

		internal static NotSupportedException NotHere()
		{
			return new NotSupportedException("Java is reached only on Android; the stand-in plays the editor");
		}
	}
}
