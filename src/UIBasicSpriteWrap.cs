using System;
using LuaInterface;

/// <summary>
/// Binds UIBasicSprite into Lua (with UIWidget as its base), for LuaBinder.Bind.
/// </summary>
public class UIBasicSpriteWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "UIBasicSprite", typeof(UIBasicSprite), regs, fields, typeof(UIWidget));
	}

	static Type classType = typeof(UIBasicSprite);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
