/*
 * Exposes CALTAVIA.ConfPeakTournamentRank to Lua as FF.ConfPeakTournamentRank, with a no-argument
 * constructor and a type accessor. Register must run on a Lua state before scripts can call New or
 * GetClassType.
 */
using System;
using LuaInterface;

public class FF_ConfPeakTournamentRankWrap {
	private static Type classType = typeof(CALTAVIA.ConfPeakTournamentRank);

	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("New", _CreateFF_ConfPeakTournamentRank),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[] {
		};

		// No fields of its own are registered, and the last argument names ConfTournamentRank as
		// the parent type.
		LuaScriptMgr.RegisterLib(L, "FF.ConfPeakTournamentRank", typeof(CALTAVIA.ConfPeakTournamentRank), regs, fields, typeof(CALTAVIA.ConfTournamentRank));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfPeakTournamentRank(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		// Any argument at all makes New fail.
		if (count == 0) {
			CALTAVIA.ConfPeakTournamentRank obj = new CALTAVIA.ConfPeakTournamentRank();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else {
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfPeakTournamentRank.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
