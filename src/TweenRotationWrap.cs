using System;
using LuaInterface;

/// <summary>
/// Binds TweenRotation into Lua (with UITweener as its base), for LuaBinder.Bind.
/// </summary>
public class TweenRotationWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "TweenRotation", typeof(TweenRotation), regs, fields, typeof(UITweener));
	}

	static Type classType = typeof(TweenRotation);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
