/*
 * Exposes FF.TaskMan to Lua as a library whose one function returns the System.Type of
 * CALTAVIA.TaskMan.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Binds CALTAVIA.TaskMan into Lua (with Bean<TaskMan> as its base), for LuaBinder.Bind.
/// </summary>
public class FF_TaskManWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		// Left empty, so no field or property of TaskMan can be read from Lua through this
		// binding.
		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "FF.TaskMan", typeof(CALTAVIA.TaskMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.TaskMan>));
	}

	static Type classType = typeof(CALTAVIA.TaskMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
