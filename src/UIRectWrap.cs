using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Binds UIRect into Lua (with MonoBehaviour as its base), for LuaBinder.Bind.
/// </summary>
public class UIRectWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "UIRect", typeof(UIRect), regs, fields, typeof(MonoBehaviour));
	}

	static Type classType = typeof(UIRect);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
