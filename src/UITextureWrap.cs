using System;
using LuaInterface;

/// <summary>
/// Binds UITexture into Lua (with UIBasicSprite as its base), for LuaBinder.Bind.
/// </summary>
public class UITextureWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "UITexture", typeof(UITexture), regs, fields, typeof(UIBasicSprite));
	}

	static Type classType = typeof(UITexture);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
