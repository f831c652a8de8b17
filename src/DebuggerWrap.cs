/*
 * Registers LuaInterface.Debugger in a Lua state under its full name, with no base type. Its only
 * binding, GetClassType, pushes the cached type object as its single result.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds LuaInterface.Debugger into Lua, for LuaBinder.Bind.
/// </summary>
public class DebuggerWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "LuaInterface.Debugger", typeof(Debugger), regs, fields, null);
	}

	static Type classType = typeof(Debugger);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
