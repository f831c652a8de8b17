/*
 * Gives Lua an FF.ItemMan library holding only GetClassType, whose Type is computed once in a
 * static field.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Binds CALTAVIA.ItemMan into Lua (with Bean<ItemMan> as its base), for LuaBinder.Bind.
/// </summary>
public class FF_ItemManWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		// The Lua name and the C# type differ in namespace: scripts use FF, while the type lives
		// in CALTAVIA.
		LuaScriptMgr.RegisterLib(L, "FF.ItemMan", typeof(CALTAVIA.ItemMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.ItemMan>));
	}

	static Type classType = typeof(CALTAVIA.ItemMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
