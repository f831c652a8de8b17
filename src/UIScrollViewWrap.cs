using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Binds UIScrollView into Lua (with MonoBehaviour as its base), for LuaBinder.Bind.
/// </summary>
public class UIScrollViewWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "UIScrollView", typeof(UIScrollView), regs, fields, typeof(MonoBehaviour));
	}

	static Type classType = typeof(UIScrollView);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
