/*
 * Registers CALTAVIA.ConfNormalTournamentRank as the Lua library FF.ConfNormalTournamentRank. It
 * adds only New and GetClassType and no fields of its own, and it passes ConfTournamentRank as the
 * base type where the other wrappers pass object.
 */
using System;
using UnityEngine;
using LuaInterface;

public class FF_ConfNormalTournamentRankWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("New", _CreateFF_ConfNormalTournamentRank),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The field table is empty, so this wrapper adds no member accessors; any other member
		// access depends on what is registered for the base type.
		LuaField[] fields = new LuaField[] {
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfNormalTournamentRank", typeof(CALTAVIA.ConfNormalTournamentRank), regs, fields, typeof(CALTAVIA.ConfTournamentRank));
	}

	/// <summary>
	/// Only a call with no arguments creates an instance; any argument goes to luaL_error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfNormalTournamentRank(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			CALTAVIA.ConfNormalTournamentRank obj = new CALTAVIA.ConfNormalTournamentRank();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else {
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfNormalTournamentRank.New");
		}

		return 0;
	}

	static Type classType = typeof(CALTAVIA.ConfNormalTournamentRank);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
