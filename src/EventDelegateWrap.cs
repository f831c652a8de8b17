using System;
using LuaInterface;

/// <summary>
/// Binds EventDelegate into Lua (with object as its base), for LuaBinder.Bind.
/// </summary>
public class EventDelegateWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "EventDelegate", typeof(EventDelegate), regs, fields, typeof(object));
	}

	static Type classType = typeof(EventDelegate);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
