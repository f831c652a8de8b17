using System;
using LuaInterface;

/// <summary>
/// Binds UIProgressBar into Lua (with UIWidgetContainer as its base), for LuaBinder.Bind.
/// </summary>
public class UIProgressBarWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "UIProgressBar", typeof(UIProgressBar), regs, fields, typeof(UIWidgetContainer));
	}

	static Type classType = typeof(UIProgressBar);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
