using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Binds UnityEngine.Animator into Lua (with Behaviour as its base), for LuaBinder.Bind.
/// </summary>
public class AnimatorWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Animator", typeof(Animator), regs, fields, typeof(Behaviour));
	}

	static Type classType = typeof(Animator);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
