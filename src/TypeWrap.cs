using System;
using LuaInterface;

/// <summary>
/// Binds System.Type into Lua (with object as its base), for LuaBinder.Bind.
/// </summary>
public class TypeWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "System.Type", typeof(Type), regs, fields, typeof(object));
	}

	static Type classType = typeof(Type);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
