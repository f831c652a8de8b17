/*
 * Registers UnityEngine.MonoBehaviour with Lua, exposing only GetClassType, which pushes the
 * cached Type of MonoBehaviour.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Binds UnityEngine.MonoBehaviour into Lua (with Behaviour as its base), for LuaBinder.Bind.
/// </summary>
public class MonoBehaviourWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "UnityEngine.MonoBehaviour", typeof(MonoBehaviour), regs, fields, typeof(Behaviour));
	}

	static Type classType = typeof(MonoBehaviour);

	/// <summary>
	/// Marks the method as a callback that the native Lua runtime calls through the LuaCSFunction
	/// delegate type, taking the Lua state as L.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
