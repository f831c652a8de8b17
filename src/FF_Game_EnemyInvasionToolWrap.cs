/*
 * Exposes two static methods of CALTAVIA.Game.EnemyInvasionTool to Lua. Register publishes them
 * under FF.Game.EnemyInvasionTool, and each wrapper takes exactly one number, casts it to Int32
 * and forwards it.
 */
using LuaInterface;

public class FF_Game_EnemyInvasionToolWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("FightInvader", FightInvader),
			new LuaMethod("ShowFactionFeinforce", ShowFactionFeinforce),
			new LuaMethod("New", _CreateFF_Game_EnemyInvasionTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.EnemyInvasionTool", regs);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_EnemyInvasionTool(System.IntPtr L)
	{
		// Lua scripts cannot create an instance; calling New raises a Lua error instead.
		LuaDLL.luaL_error(L, "FF.Game.EnemyInvasionTool class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Returns the one cached Type value to Lua.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FightInvader(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The cast truncates toward zero, so 2.9 becomes 2.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.EnemyInvasionTool.FightInvader(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowFactionFeinforce(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.EnemyInvasionTool.ShowFactionFeinforce(arg0);
		return 0;
	}

	/// <summary>
	/// Built once and shared by every GetClassType call.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.EnemyInvasionTool);
}
