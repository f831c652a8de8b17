using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Binds UnityEngine.BoxCollider into Lua (with Collider as its base), for LuaBinder.Bind.
/// </summary>
public class BoxColliderWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "UnityEngine.BoxCollider", typeof(BoxCollider), regs, fields, typeof(Collider));
	}

	static Type classType = typeof(BoxCollider);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
