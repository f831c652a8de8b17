/*
 * Registers CALTAVIA.EquipmentMan in a Lua state as "FF.EquipmentMan", with Bean<EquipmentMan>
 * named as its base type. Its only binding, GetClassType, pushes the cached type object as its
 * single result.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Binds CALTAVIA.EquipmentMan into Lua (with Bean<EquipmentMan> as its base), for LuaBinder.Bind.
/// </summary>
public class FF_EquipmentManWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "FF.EquipmentMan", typeof(CALTAVIA.EquipmentMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.EquipmentMan>));
	}

	static Type classType = typeof(CALTAVIA.EquipmentMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		// The 1 tells Lua that one value was left on the stack.
		return 1;
	}
}
