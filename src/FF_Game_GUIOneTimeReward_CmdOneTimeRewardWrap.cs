/*
 * Exposes CmdOneTimeReward to Lua as FF.Game.GUIOneTimeReward.CmdOneTimeReward. Register hands
 * LuaScriptMgr a method table, a field table and CmdBase as the base type. Each static callback
 * reads its arguments from the Lua stack by position, works on the command, and returns how many
 * values it pushed.
 */
using System;
using LuaInterface;

public class FF_Game_GUIOneTimeReward_CmdOneTimeRewardWrap
{
	public static void Register(System.IntPtr L)
    {
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_GUIOneTimeReward_CmdOneTimeReward),
			new LuaMethod("GetClassType", GetClassType),
		};

		// CurShowType has a getter and a null setter, so Lua can read it but has no way here to
		// assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("CurShowType", get_CurShowType, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIOneTimeReward.CmdOneTimeReward", typeof(CALTAVIA.Game.GUIOneTimeReward.CmdOneTimeReward), regs, fields, typeof(CALTAVIA.Unity.CmdBase));
	}

	/// <summary>
	/// Chooses the constructor by argument count. One number is the show type. Two numbers are a
	/// CmdID followed by the show type. Each number is truncated to int before the enum cast, so
	/// 2.7 becomes 2. Any other count raises a Lua error and nothing is pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateFF_Game_GUIOneTimeReward_CmdOneTimeReward(IntPtr L)
    {
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.EOneTimeRewardShowType type = (CALTAVIA.EOneTimeRewardShowType)(int)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.Game.GUIOneTimeReward.CmdOneTimeReward obj = new CALTAVIA.Game.GUIOneTimeReward.CmdOneTimeReward(type);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			CALTAVIA.CmdID ID = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.EOneTimeRewardShowType type = (CALTAVIA.EOneTimeRewardShowType)(int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.Game.GUIOneTimeReward.CmdOneTimeReward obj = new CALTAVIA.Game.GUIOneTimeReward.CmdOneTimeReward(ID,type);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{ 
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIOneTimeReward.CmdOneTimeReward.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Pushes the enum as its int value, so Lua sees a plain number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurShowType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIOneTimeReward.CmdOneTimeReward obj = (CALTAVIA.Game.GUIOneTimeReward.CmdOneTimeReward)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "CurShowType");
		LuaScriptMgr.Push(L, (int)obj.CurShowType);
		return 1;
	}

	static System.Type classType = typeof(CALTAVIA.Game.GUIOneTimeReward.CmdOneTimeReward);
}
