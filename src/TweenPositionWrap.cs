using System;
using LuaInterface;

/// <summary>
/// Binds TweenPosition into Lua (with UITweener as its base), for LuaBinder.Bind.
/// </summary>
public class TweenPositionWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "TweenPosition", typeof(TweenPosition), regs, fields, typeof(UITweener));
	}

	static Type classType = typeof(TweenPosition);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
