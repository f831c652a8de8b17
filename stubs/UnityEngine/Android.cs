// Stands in for the Unity engine's bridge to Java on Android. The player runs on the desktop, where
// no Java runtime exists: a Java class is found only where a stand-in assembly beside the player
// holds a C# class of its full name (com.unity3d.player.UnityPlayer …); its static fields are the
// class's static fields and its public methods the Java methods. Anything else fails as the engine
// does off Android.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{

	public partial class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { throw new NotSupportedException("No Java runtime on this platform: " + className); }
		internal AndroidJavaObject() {}

		internal Type type;
		internal object target;

		public void Call(string methodName, params object[] args) { Invoke(target, methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(target, methodName, args)); }
		public T Get<T>(string fieldName) { throw new NotSupportedException("No Java runtime on this platform"); }
		public void CallStatic(string methodName, params object[] args) { Invoke(null, methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(null, methodName, args)); }
		public T GetStatic<T>(string fieldName)
		{
			FieldInfo f = type == null ? null : type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
			if (f == null)
				throw new NotSupportedException("No Java runtime on this platform: " + fieldName);
			return Wrap<T>(f.GetValue(null));
		}
		public IntPtr GetRawObject() { return IntPtr.Zero; }
		public void Dispose() {}

		object Invoke(object obj, string methodName, object[] args)
		{
			BindingFlags flags = BindingFlags.Public | (obj == null ? BindingFlags.Static : BindingFlags.Instance);
			Type t = obj == null ? type : obj.GetType();
			MethodInfo m = t == null ? null : t.GetMethods(flags).FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
			if (m == null)
				throw new NotSupportedException("No Java runtime on this platform: " + methodName);
			return m.Invoke(obj, args);
		}

		static T Wrap<T>(object value)
		{
			if (value != null && typeof(T) == typeof(AndroidJavaObject) && !(value is AndroidJavaObject))
				return (T)(object)new AndroidJavaObject { target = value, type = value.GetType() };
			return (T)value;
		}
	}

	public partial class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			type = EngineLoop.FindType(className, typeof(object));
			if (type == null)
				throw new NotSupportedException("No Java runtime on this platform: " + className);
		}
	}
}
