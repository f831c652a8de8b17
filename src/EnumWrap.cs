using System;
using LuaInterface;

/// <summary>
/// Binds System.Enum into Lua (with object as its base), for LuaBinder.Bind.
/// </summary>
public class EnumWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "System.Enum", typeof(Enum), regs, fields, typeof(object));
	}

	static Type classType = typeof(Enum);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
