/*
 * Extension methods that let any object call a named Lua method or read a Lua field through
 * VirtualLuaMan.Instance. Each one forwards the object, the name and the arguments, and the
 * methods differ only in the result type requested.
 */
namespace CALTAVIA
{
	public static class LuaExtension
	{
		/// <summary>
		/// Because of params, a call with no extra arguments passes an empty array. LuaFixDelegate
		/// reads the returned array as a flag followed by an optional value.
		/// </summary>
		public static object[] CallLua(this object obj, string method, params object[] objs)
		{
			return VirtualLuaMan.Instance.CallLuaExtendMethod(obj,method,objs);
		}

		public static double CallLuaReturnNumber(this object obj, string method, params object[] objs)
		{
			return VirtualLuaMan.Instance.CallLuaExtendMethodAndReturnNumber(obj, method, objs);
		}

		public static bool CallLuaReturnBoolean(this object obj, string method, params object[] objs)
		{
			return VirtualLuaMan.Instance.CallLuaExtendMethodAndReturnBoolean(obj, method, objs);
		}

		public static long CallLuaReturnInt64(this object obj, string method, params object[] objs)
		{
			return VirtualLuaMan.Instance.CallLuaExtendMethodAndReturnInt64(obj, method, objs);
		}

		public static ulong CallLuaReturnUInt64(this object obj, string method, params object[] objs)
		{
			return VirtualLuaMan.Instance.CallLuaExtendMethodAndReturnUInt64(obj, method, objs);
		}

		public static object CallLuaReturnObject(this object obj, string method, params object[] objs)
		{
			return VirtualLuaMan.Instance.CallLuaExtendMethodAndReturnObject(obj,method,objs);
		}

		public static object GetLuaExtendField(this object obj, string field)
		{
			return VirtualLuaMan.Instance.GetLuaExtendField(obj, field);
		}
	}
}
