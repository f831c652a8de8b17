/*
 * Exposes the static members of CALTAVIA.Game.FactionReinforcementTools to Lua as
 * FF.Game.FactionReinforcementTools, including the static IsSelfBeHired property through a getter
 * and setter pair. Register binds each Lua-visible name to one callback here. Every callback reads
 * its arguments from fixed stack positions starting at 1, converts them, calls the matching static
 * method and returns how many values it pushed.
 */
using System;
using LuaInterface;

public class FF_Game_FactionReinforcementToolsWrap
{
	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua code calls, so renaming a C# callback is
		// harmless, but changing a string breaks every script that uses the old name.
		LuaMethod[] reg = new LuaMethod[] {
			new LuaMethod("GetFactionReinforceInfoes", GetFactionReinforceInfoes),
			new LuaMethod("OpenFactionReinforceList", OpenFactionReinforceList),
			new LuaMethod("OpenFactionReinforceDungeonEnter", OpenFactionReinforceDungeonEnter),
			new LuaMethod("OnDungeonOverWinWithFactionReinforce", OnDungeonOverWinWithFactionReinforce),
			new LuaMethod("GetNumOfNewIndicator", GetNumOfNewIndicator),
			new LuaMethod("CommitDungeonEnter", CommitDungeonEnter),
			new LuaMethod("New", _CreateFF_Game_FactionReinforcementTools),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[] {
			new LuaField("IsSelfBeHired", get_IsSelfBeHired, set_IsSelfBeHired),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.FactionReinforcementTools", typeof(CALTAVIA.Game.FactionReinforcementTools), reg, fields, null);
	}

	static Type classType = typeof(CALTAVIA.Game.FactionReinforcementTools);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_FactionReinforcementTools(IntPtr L)
	{
		// Lua-side New raises a script error instead of building an instance; the return value
		// only satisfies the int signature.
		LuaDLL.luaL_error(L, "FF.Game.FactionReinforcementTools class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSelfBeHired(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.Game.FactionReinforcementTools.IsSelfBeHired);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSelfBeHired(IntPtr L)
	{
		// A property assignment from Lua arrives as table, key, value, so the new value sits at
		// stack index 3, not 1.
		CALTAVIA.Game.FactionReinforcementTools.IsSelfBeHired = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFactionReinforceInfoes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.FactionReinforceInfos[] o = CALTAVIA.Game.FactionReinforcementTools.GetFactionReinforceInfoes();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenFactionReinforceList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.FactionReinforcementTools.OpenFactionReinforceList();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenFactionReinforceDungeonEnter(IntPtr L)
	{
		// The whole stack size is taken here, with no CheckArgsCount, which is what lets callers
		// pass any number of trailing arguments.
		int count = LuaDLL.lua_gettop(L);
		// Lua numbers come back as double; the int cast truncates toward zero (2.9 becomes 2)
		// before the value is read as a DungeonPlayType.
		CALTAVIA.DungeonPlayType playType = (CALTAVIA.DungeonPlayType)(int)LuaScriptMgr.GetNumber(L, 1);
		int questId = (int)LuaScriptMgr.GetNumber(L, 2);
		long towerLevelId = LuaScriptMgr.GetLong(L, 3);
		// Everything after the third argument is gathered from index 4 onward: with 5 arguments on
		// the stack, count - 3 = 2, so param holds the values at indices 4 and 5.
		object[] param = LuaScriptMgr.GetParamsObject(L, 4, count - 3);
		CALTAVIA.Game.FactionReinforcementTools.OpenFactionReinforceDungeonEnter(playType, questId, towerLevelId, param);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDungeonOverWinWithFactionReinforce(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		long instanceID = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.DungeonPlayType playType = (CALTAVIA.DungeonPlayType)(int)LuaScriptMgr.GetNumber(L, 2);
		int heroTrialMapId = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Game.FactionReinforcementTools.OnDungeonOverWinWithFactionReinforce(instanceID, playType, heroTrialMapId);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNumOfNewIndicator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		int ret = CALTAVIA.Game.FactionReinforcementTools.GetNumOfNewIndicator();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitDungeonEnter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.DungeonPlayType playType = (CALTAVIA.DungeonPlayType)(int)LuaScriptMgr.GetNumber(L, 1);
		int questId = (int)LuaScriptMgr.GetNumber(L, 2);
		long towerLevelId = LuaScriptMgr.GetLong(L, 3);
		long dungeonPveInstanceId = LuaScriptMgr.GetLong(L, 4);
		CALTAVIA.Game.FactionReinforcementTools.CommitDungeonEnter(playType, questId, towerLevelId, dungeonPveInstanceId);
		return 0;
	}
}
