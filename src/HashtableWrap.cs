using System;
using System.Collections;
using LuaInterface;

/// <summary>
/// Binds System.Collections.Hashtable into Lua (with object as its base), for LuaBinder.Bind.
/// </summary>
public class HashtableWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "System.Collections.Hashtable", typeof(Hashtable), regs, fields, typeof(object));
	}

	static Type classType = typeof(Hashtable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
