/*
 * Registers UnityEngine.AnimatorStateInfo with Lua under that name, with no fields and no base
 * type. GetClassType pushes the stored System.Type onto the Lua stack and returns 1 as its result
 * count.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Binds UnityEngine.AnimatorStateInfo into Lua, for LuaBinder.Bind.
/// </summary>
public class AnimatorStateInfoWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "UnityEngine.AnimatorStateInfo", typeof(AnimatorStateInfo), regs, fields, null);
	}

	static Type classType = typeof(AnimatorStateInfo);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
