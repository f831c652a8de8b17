/*
 * Binds the static members of CALTAVIA.Game.FlowerTool to a Lua table named FF.Game.FlowerTool,
 * registering methods and no fields. Each callback first checks the exact argument count, converts
 * stack values to C# objects by position, forwards them to FlowerTool, and returns the number of
 * results it pushed. Calls that open windows or send requests return nothing to Lua, while
 * GetTotalReceivedFlowerCount and GetHostPlayerInfo each push one value.
 */
using System;
using LuaInterface;

public class FF_Game_FlowerToolWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] reg = new LuaMethod[] {
			new LuaMethod("Init", Init),
			new LuaMethod("OnRecvFullFlowerData", OnRecvFullFlowerData),
			new LuaMethod("GetTotalReceivedFlowerCount", GetTotalReceivedFlowerCount),
			new LuaMethod("ShowSendFlowerWindow", ShowSendFlowerWindow),
			new LuaMethod("ShowSendGiftWindow", ShowSendGiftWindow),
			new LuaMethod("RequestSimpleRoleInfo", RequestSimpleRoleInfo),
			new LuaMethod("ShowMyReceivedFlowerHistories", ShowMyReceivedFlowerHistories),
			new LuaMethod("ShowMyReceivedGiftHistories", ShowMyReceivedGiftHistories),
			new LuaMethod("GetHostPlayerInfo", GetHostPlayerInfo),
			new LuaMethod("New", _CreateFF_Game_FlowerTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Only the method table is passed here, so no FlowerTool property is exposed to Lua.
		LuaScriptMgr.RegisterLib(L, "FF.Game.FlowerTool", reg);
	}

	static Type classType = typeof(CALTAVIA.Game.FlowerTool);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_FlowerTool(IntPtr L)
	{
		// Lua code cannot construct a FlowerTool; New raises a script error, and the return value
		// exists only for the int signature.
		LuaDLL.luaL_error(L, "FF.Game.FlowerTool class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.FlowerTool.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRecvFullFlowerData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single argument must be an object of the TaskFriendDataGet.Result type on the Lua
		// stack; GetNetObject is given that type and the result is cast to it.
		CALTAVIA.TaskFriendDataGet.Result data = (CALTAVIA.TaskFriendDataGet.Result)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TaskFriendDataGet.Result));
		CALTAVIA.Game.FlowerTool.OnRecvFullFlowerData(data);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTotalReceivedFlowerCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		int ret = CALTAVIA.Game.FlowerTool.GetTotalReceivedFlowerCount();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowSendFlowerWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Player id, hero icon data and remote troop data are read from positions 1, 2 and 3 in
		// that order, so Lua callers must pass them in the same order.
		CALTAVIA.PlayerId playerId = LuaScriptMgr.GetPlayerId(L, 1);
		CALTAVIA.HeroIconViewData heroIVD = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.HeroIconViewData));
		CALTAVIA.DataRemotePlayerTroop otherPlayerTroops = (CALTAVIA.DataRemotePlayerTroop)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataRemotePlayerTroop));
		CALTAVIA.Game.FlowerTool.ShowSendFlowerWindow(playerId, heroIVD, otherPlayerTroops);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowSendGiftWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The argument layout matches ShowSendFlowerWindow; only the FlowerTool method called at
		// the end differs.
		CALTAVIA.PlayerId playerId = LuaScriptMgr.GetPlayerId(L, 1);
		CALTAVIA.HeroIconViewData heroIVD = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.HeroIconViewData));
		CALTAVIA.DataRemotePlayerTroop otherPlayerTroops = (CALTAVIA.DataRemotePlayerTroop)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataRemotePlayerTroop));
		CALTAVIA.Game.FlowerTool.ShowSendGiftWindow(playerId, heroIVD, otherPlayerTroops);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestSimpleRoleInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.PlayerId playerId = LuaScriptMgr.GetPlayerId(L, 1);
		CALTAVIA.Game.FlowerTool.RequestSimpleRoleInfo(playerId);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowMyReceivedFlowerHistories(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.FlowerTool.ShowMyReceivedFlowerHistories();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowMyReceivedGiftHistories(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.FlowerTool.ShowMyReceivedGiftHistories();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHostPlayerInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Client.PlayerInfo ret = CALTAVIA.Game.FlowerTool.GetHostPlayerInfo();
		// PushObject, not PushArray, is used because a single PlayerInfo is returned; the callback
		// reports one result.
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}
}
