using System;
using LuaInterface;

/// <summary>
/// Binds UILabel into Lua (with UIWidget as its base), for LuaBinder.Bind.
/// </summary>
public class UILabelWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "UILabel", typeof(UILabel), regs, fields, typeof(UIWidget));
	}

	static Type classType = typeof(UILabel);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
