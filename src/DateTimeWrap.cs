/*
 * Registers System.DateTime in a Lua state under its full name, with no base type. Its only
 * binding, GetClassType, pushes the cached type object as its single result.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds System.DateTime into Lua, for LuaBinder.Bind.
/// </summary>
public class DateTimeWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "System.DateTime", typeof(DateTime), regs, fields, null);
	}

	static Type classType = typeof(DateTime);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
