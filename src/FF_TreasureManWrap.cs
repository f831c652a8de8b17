/*
 * Registers CALTAVIA.TreasureMan in a Lua state as "FF.TreasureMan", with Bean<TreasureMan> named
 * as its base type. Its only binding, GetClassType, pushes the cached type object as its single
 * result.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Binds CALTAVIA.TreasureMan into Lua (with Bean<TreasureMan> as its base), for LuaBinder.Bind.
/// </summary>
public class FF_TreasureManWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "FF.TreasureMan", typeof(CALTAVIA.TreasureMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.TreasureMan>));
	}

	static Type classType = typeof(CALTAVIA.TreasureMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		// The 1 tells Lua that one value was left on the stack.
		return 1;
	}
}
