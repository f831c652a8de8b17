/*
 * Publishes the friend-list queries of CALTAVIA.Game.FriendTool to Lua as the table
 * FF.Game.FriendTool. Every query takes no arguments: each callback checks that the Lua stack
 * holds zero arguments, calls the static getter, pushes its result and reports one return value.
 * Array results for friends, applicants, recommended players and the blacklist go through
 * PushArray, and GetValidFixedLength pushes a single int.
 */
using System;
using LuaInterface;

public class FF_Game_FriendToolWrap
{
	public static void Register(IntPtr L)
	{
		// These strings are the names scripts call, so they must stay as written, including
		// GetRecommendsDispiteExpiration.
		LuaMethod[] reg = new LuaMethod[] {
			new LuaMethod("GetValidFixedLength", GetValidFixedLength),
			new LuaMethod("GetFriendsSortedByOnline", GetFriendsSortedByOnline),
			new LuaMethod("GetFriendsSortedByFightPower", GetFriendsSortedByFightPower),
			new LuaMethod("GetFriendsSortedByGift", GetFriendsSortedByGift),
			new LuaMethod("GetApplicants", GetApplicants),
			new LuaMethod("GetCurrentRecommends", GetCurrentRecommends),
			new LuaMethod("GetRecommendsDispiteExpiration", GetRecommendsDispiteExpiration),
			new LuaMethod("GetNextRecommends", GetNextRecommends),
			new LuaMethod("GetGiftReadyFriends", GetGiftReadyFriends),
			new LuaMethod("GetBlacklist", GetBlacklist),
			new LuaMethod("New", _CreateFF_Game_FriendTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.FriendTool", reg);
	}

	static Type classType = typeof(CALTAVIA.Game.FriendTool);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_FriendTool(IntPtr L)
	{
		// Lua code cannot create a FriendTool instance; New raises a script error, and the return
		// only satisfies the int signature.
		LuaDLL.luaL_error(L, "FF.Game.FriendTool class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached System.Type so Lua can identify the wrapped class; one value is
		// returned.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetValidFixedLength(IntPtr L)
	{
		// The count check with 0 means this must be called with no arguments.
		LuaScriptMgr.CheckArgsCount(L, 0);
		int ret = CALTAVIA.Game.FriendTool.GetValidFixedLength();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFriendsSortedByOnline(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.DataFriend[] o = CALTAVIA.Game.FriendTool.GetFriendsSortedByOnline();
		// PushArray hands the whole DataFriend array to Lua as one stack value, which is why the
		// callback returns 1.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFriendsSortedByFightPower(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.DataFriend[] o = CALTAVIA.Game.FriendTool.GetFriendsSortedByFightPower();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFriendsSortedByGift(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.DataFriend[] o = CALTAVIA.Game.FriendTool.GetFriendsSortedByGift();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetApplicants(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.DataFriendApp[] o = CALTAVIA.Game.FriendTool.GetApplicants();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentRecommends(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Recommends use DataRemotePlayer rather than DataFriend, so Lua receives a different
		// element type here than from the friend lists.
		CALTAVIA.DataRemotePlayer[] o = CALTAVIA.Game.FriendTool.GetCurrentRecommends();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRecommendsDispiteExpiration(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.DataRemotePlayer[] o = CALTAVIA.Game.FriendTool.GetRecommendsDispiteExpiration();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNextRecommends(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.DataRemotePlayer[] o = CALTAVIA.Game.FriendTool.GetNextRecommends();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGiftReadyFriends(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.DataFriend[] o = CALTAVIA.Game.FriendTool.GetGiftReadyFriends();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBlacklist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The blacklist is also an array of DataRemotePlayer, the same element type as the
		// recommendation lists.
		CALTAVIA.DataRemotePlayer[] o = CALTAVIA.Game.FriendTool.GetBlacklist();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}
}
