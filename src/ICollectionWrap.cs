/*
 * Registers System.Collections.ICollection in a Lua state under its full name, with no base type.
 * Its only binding, GetClassType, pushes the cached type object as its single result.
 */
using System;
using System.Collections;
using LuaInterface;

/// <summary>
/// Binds System.Collections.ICollection into Lua, for LuaBinder.Bind.
/// </summary>
public class ICollectionWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "System.Collections.ICollection", typeof(ICollection), regs, fields, null);
	}

	static Type classType = typeof(ICollection);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
