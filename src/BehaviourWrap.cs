using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Binds UnityEngine.Behaviour into Lua (with Component as its base), for LuaBinder.Bind.
/// </summary>
public class BehaviourWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Behaviour", typeof(Behaviour), regs, fields, typeof(Component));
	}

	static Type classType = typeof(Behaviour);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
