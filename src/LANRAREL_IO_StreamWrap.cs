/*
 * Registers the abstract Stream class in a Lua state with OctetsStream as its base, exposing only
 * GetClassType and a New that raises an error.
 */
using System;
using LuaInterface;
using LANRAREL.Common;

public class LANRAREL_IO_StreamWrap
{
	private static Type classType = typeof(LANRAREL.IO.Stream);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateLANRAREL_IO_Stream),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Stream declares no members, so an empty field array is passed.
		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "LANRAREL.IO.Stream", typeof(LANRAREL.IO.Stream), methods, fields, typeof(OctetsStream));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLANRAREL_IO_Stream(IntPtr L)
	{
		LuaDLL.luaL_error(L, "LANRAREL.IO.Stream class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
