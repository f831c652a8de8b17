// Stands in for the Unity engine's bridge to Java on Android. The player runs on the desktop, where
// no Java class exists: each constructor fails as the engine does off Android.
using System;

namespace UnityEngine
{

	public partial class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { throw new NotSupportedException("No Java runtime on this platform: " + className); }
		internal AndroidJavaObject() {}

		public void Call(string methodName, params object[] args) { throw new NotSupportedException("No Java runtime on this platform"); }
		public T Call<T>(string methodName, params object[] args) { throw new NotSupportedException("No Java runtime on this platform"); }
		public T Get<T>(string fieldName) { throw new NotSupportedException("No Java runtime on this platform"); }
		public void CallStatic(string methodName, params object[] args) { throw new NotSupportedException("No Java runtime on this platform"); }
		public T CallStatic<T>(string methodName, params object[] args) { throw new NotSupportedException("No Java runtime on this platform"); }
		public T GetStatic<T>(string fieldName) { throw new NotSupportedException("No Java runtime on this platform"); }
		public IntPtr GetRawObject() { return IntPtr.Zero; }
		public void Dispose() {}
	}

	public partial class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { throw new NotSupportedException("No Java runtime on this platform: " + className); }
	}
}
