/*
 * Exposes FF.HeroMan to Lua with no fields and one function, GetClassType, which hands Lua the
 * cached System.Type of CALTAVIA.HeroMan.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Binds CALTAVIA.HeroMan into Lua (with Bean<HeroMan> as its base), for LuaBinder.Bind.
/// </summary>
public class FF_HeroManWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "FF.HeroMan", typeof(CALTAVIA.HeroMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.HeroMan>));
	}

	static Type classType = typeof(CALTAVIA.HeroMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		// Returns 1 because a Lua C function reports how many values it pushed, and only the Type
		// was pushed.
		return 1;
	}
}
