/*
 * Exposes Client.Character.PlayerManager to Lua as the table "Client.Character.PlayerManager".
 * Each callback checks the argument count, takes the manager from stack index 1, converts the
 * remaining slots, calls the PlayerManager member of the same name and pushes its result,
 * returning the number of values pushed. Scripts cannot construct a manager because New always
 * raises an error. They read the static Instance field instead and call methods on it with colon
 * syntax, such as PlayerManager.Instance:GetPlayer(id). Player identifiers come in through
 * LuaScriptMgr.GetPlayerId and go back out with Push.
 */
using System;
using LuaInterface;
using Client.Character;

public class Client_Character_PlayerManagerWrap
{
	public static void Register(IntPtr L)
	{
		// The PlayerCount field and the GetPlayerCount method are both exposed, so scripts can
		// read the count either way.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("IsHostPlayer", IsHostPlayer),
			new LuaMethod("HasPlayerEx", HasPlayerEx),
			new LuaMethod("GetHostPlayer", GetHostPlayer),
			new LuaMethod("CreatePlayer", CreatePlayer),
			new LuaMethod("DestroyPlayer", DestroyPlayer),
			new LuaMethod("HasPlayer", HasPlayer),
			new LuaMethod("GetPlayer", GetPlayer),
			new LuaMethod("GetPlayerCount", GetPlayerCount),
			new LuaMethod("GetRemoteOrHost", GetRemoteOrHost),
			new LuaMethod("Tick", Tick),
			new LuaMethod("CheckDeath", CheckDeath),
			new LuaMethod("GetEnumerator", GetEnumerator),
			new LuaMethod("EnableControl", EnableControl),
			new LuaMethod("StartFight", StartFight),
			new LuaMethod("EndFight", EndFight),
			new LuaMethod("GetHostPlayerId", GetHostPlayerId),
			new LuaMethod("New", _CreateClient_Character_PlayerManager),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Both fields have null setters, so scripts can read them but not assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("PlayerCount", get_PlayerCount, null),
			new LuaField("Instance", get_Instance, null),
		};

		// Passes object as the base type, where the HostPlayer binding passes Player.
		LuaScriptMgr.RegisterLib(L, "Client.Character.PlayerManager", typeof(Client.Character.PlayerManager), regs, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateClient_Character_PlayerManager(IntPtr L)
	{
		// Every call to New ends here whatever its arguments, so scripts see this message and must
		// reach the manager through Instance.
		LuaDLL.luaL_error(L, "Client.Character.PlayerManager class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(Client.Character.PlayerManager);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PlayerCount(IntPtr L)
	{
		// Read as manager.PlayerCount, so the receiver sits at index 1, and a nil receiver is
		// reported through NilTargetError.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)o;

		if (obj == null)
		    LuaScriptMgr.NilTargetError(L, "PlayerCount");
		
        LuaScriptMgr.Push(L, obj.PlayerCount);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Static, so nothing is read from the stack and the field works on the class table itself;
		// each read pushes the current PlayerManager.Instance.
		LuaScriptMgr.PushObject(L, Client.Character.PlayerManager.Instance);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
	    // CheckArgsCount counts the receiver, so Init takes no script arguments beyond the
	    // manager.
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsHostPlayer(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		// Index 2 carries the player id, converted by LuaScriptMgr.GetPlayerId, and the boolean
		// answer is pushed as the only result.
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		bool o = obj.IsHostPlayer(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasPlayerEx(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		bool o = obj.HasPlayerEx(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHostPlayer(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		Client.Character.HostPlayer o = obj.GetHostPlayer();
		// The HostPlayer is pushed with PushObject, as are the Player results of CreatePlayer,
		// GetPlayer and GetRemoteOrHost.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreatePlayer(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		// The PlayerInfo at index 2 is fetched with GetNetObject and an expected type, while the
		// receiver uses GetNetObjectSelf.
		Client.PlayerInfo arg0 = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.PlayerInfo));
		Client.Character.Player o = obj.CreatePlayer(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DestroyPlayer(IntPtr L)
	{
	    // The three slots are the receiver, a player id at 2 and a boolean at 3, passed to
	    // DestroyPlayer in that order. Nothing is returned to Lua.
	    LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.DestroyPlayer(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasPlayer(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		bool o = obj.HasPlayer(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPlayer(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		Client.Character.Player o = obj.GetPlayer(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPlayerCount(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		int o = obj.GetPlayerCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRemoteOrHost(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		Client.Character.Player o = obj.GetRemoteOrHost(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Tick(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		// As in HostPlayer's Tick, the Lua double becomes a float before PlayerManager.Tick
		// receives it.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Tick(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckDeath(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		obj.CheckDeath();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetEnumerator(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		// The enumerator is pushed with PushValue rather than PushObject, unlike the Player
		// results elsewhere in this binding.
		Unique.Collections.SortedTable<CALTAVIA.PlayerId,Client.Character.Player>.Enumerator o = obj.GetEnumerator();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnableControl(IntPtr L)
	{
	    // The four slots are the receiver and three booleans. Stack positions 2, 3 and 4 map to
	    // EnableControl's first, second and third parameters, so manager:EnableControl(true,
	    // false, true) passes (true, false, true).
	    LuaScriptMgr.CheckArgsCount(L, 4);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.EnableControl(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StartFight(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		obj.StartFight();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EndFight(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		obj.EndFight();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHostPlayerId(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.PlayerManager obj = (Client.Character.PlayerManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.PlayerManager");
		// The host id goes back to Lua with LuaScriptMgr.Push, the output side of the GetPlayerId
		// conversion used for arguments.
		CALTAVIA.PlayerId o = obj.GetHostPlayerId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
