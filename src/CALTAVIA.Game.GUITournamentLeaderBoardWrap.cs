/*
 * Registers GUITournamentLeaderBoard with Lua as FF.Game.GUITournamentLeaderBoard, naming
 * GUIInnerTopRankingList as its parent and adding no members or fields of its own. Scripts get
 * only the type lookup, the equality operator and a New that always fails.
 */
using System;
using CALTAVIA;
using CALTAVIA.Game;
using LuaInterface;

public class FF_Game_GUITournamentLeaderBoardWrap
{
	static Type classType = typeof(CALTAVIA.Game.GUITournamentLeaderBoard);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_GUITournamentLeaderBoard),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUITournamentLeaderBoard", typeof(CALTAVIA.Game.GUITournamentLeaderBoard), regs, fields, typeof(CALTAVIA.Game.GUIInnerTopRankingList));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUITournamentLeaderBoard(IntPtr L)
	{
		// New is registered but raises a Lua error, so instances reach Lua only from the C# side.
		LuaDLL.luaL_error(L, "FF.Game.GUITournamentLeaderBoard class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Non-Unity arguments become null here, so the comparison falls back to
		// UnityEngine.Object's null-aware equality.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
