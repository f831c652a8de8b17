/*
 * Exposes Client.GamePlayerManager to Lua under "Client.GamePlayerManager", names
 * Client.Character.PlayerManager as its base type, and registers a no-argument constructor plus
 * the two initialisation methods Init and InitByFightRoleInfo.
 */
using System;
using LuaInterface;

public class Client_GamePlayerManagerWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("InitByFightRoleInfo", InitByFightRoleInfo),
			new LuaMethod("New", _CreateClient_GamePlayerManager),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The empty array means this registration adds no fields of its own.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "Client.GamePlayerManager", typeof(Client.GamePlayerManager), regs, fields, typeof(Client.Character.PlayerManager));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateClient_GamePlayerManager(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New takes no arguments; passing any, as in New(x), leads to the Lua error below.
		if (count == 0)
		{
			Client.GamePlayerManager obj = new Client.GamePlayerManager();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Client.GamePlayerManager.New");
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
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.GamePlayerManager obj = (Client.GamePlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.GamePlayerManager");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitByFightRoleInfo(IntPtr L)
	{
		// The instance sits at index 1 and the FightRoleInfo at index 2, so Lua calls it as
		// manager:InitByFightRoleInfo(info).
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.GamePlayerManager obj = (Client.GamePlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.GamePlayerManager");
		CALTAVIA.FightRoleInfo arg0 = (CALTAVIA.FightRoleInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FightRoleInfo));
		obj.InitByFightRoleInfo(arg0);
		return 0;
	}

	static Type classType = typeof(Client.GamePlayerManager);
}
