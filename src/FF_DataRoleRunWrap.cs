using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Binds CALTAVIA.DataRoleRun into Lua (with object as its base), for LuaBinder.Bind.
/// </summary>
public class FF_DataRoleRunWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "FF.DataRoleRun", typeof(CALTAVIA.DataRoleRun), regs, fields, typeof(object));
	}

	static Type classType = typeof(CALTAVIA.DataRoleRun);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
