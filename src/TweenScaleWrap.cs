using System;
using LuaInterface;

/// <summary>
/// Binds TweenScale into Lua (with UITweener as its base), for LuaBinder.Bind.
/// </summary>
public class TweenScaleWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "TweenScale", typeof(TweenScale), regs, fields, typeof(UITweener));
	}

	static Type classType = typeof(TweenScale);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
