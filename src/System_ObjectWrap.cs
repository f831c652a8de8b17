/*
 * Exposes System.Object to Lua under the name System.Object, with only GetClassType. That function
 * pushes typeof(object) and returns one value.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds System.Object into Lua, for LuaBinder.Bind.
/// </summary>
public class System_ObjectWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "System.Object", typeof(object), regs, fields, null);
	}

	static Type classType = typeof(object);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
