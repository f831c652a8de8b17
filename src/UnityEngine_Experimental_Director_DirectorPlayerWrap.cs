/*
 * Registers DirectorPlayer in Lua under its full type name, with Behaviour as its Lua base, one
 * method (GetClassType) and no fields.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Binds UnityEngine.Experimental.Director.DirectorPlayer into Lua (with Behaviour as its base), for LuaBinder.Bind.
/// </summary>
public class UnityEngine_Experimental_Director_DirectorPlayerWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Experimental.Director.DirectorPlayer", typeof(UnityEngine.Experimental.Director.DirectorPlayer), regs, fields, typeof(Behaviour));
	}

	static Type classType = typeof(UnityEngine.Experimental.Director.DirectorPlayer);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		// 1 is the number of values left on the Lua stack as results.
		return 1;
	}
}
