/*
 * Exposes CALTAVIA.RemotePlayerMan to Lua as FF.RemotePlayerMan, forwarding each script call to
 * the matching instance method and pushing any result back. The three Request methods accept a
 * callback in slot 3. That callback is either a Lua function wrapped in a C# delegate or a .NET
 * delegate object already on the stack, and it is handed to the manager, which decides when it
 * runs. InspectedPlayerId is the only exposed field and can be both read and written.
 */
using System;
using LuaInterface;

public class FF_RemotePlayerManWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("IsMyself", IsMyself),
			new LuaMethod("SetPlayerData", SetPlayerData),
			new LuaMethod("GetPlayer", GetPlayer),
			new LuaMethod("GetFightPower", GetFightPower),
			new LuaMethod("RequestSimplePlayerData", RequestSimplePlayerData),
			new LuaMethod("RequestExtendedPlayerData", RequestExtendedPlayerData),
			new LuaMethod("RequestTopArenaPlayerData", RequestTopArenaPlayerData),
			new LuaMethod("New", _CreateFF_RemotePlayerMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("InspectedPlayerId", get_InspectedPlayerId, set_InspectedPlayerId),
		};

		// Bean<RemotePlayerMan> is passed as the base type argument.
		LuaScriptMgr.RegisterLib(L, "FF.RemotePlayerMan", typeof(CALTAVIA.RemotePlayerMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.RemotePlayerMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_RemotePlayerMan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form exists; New with any argument raises a Lua error.
		if (count == 0)
		{
			CALTAVIA.RemotePlayerMan obj = new CALTAVIA.RemotePlayerMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.RemotePlayerMan.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InspectedPlayerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerMan obj = (CALTAVIA.RemotePlayerMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "InspectedPlayerId");
		}

		LuaScriptMgr.Push(L, obj.InspectedPlayerId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_InspectedPlayerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerMan obj = (CALTAVIA.RemotePlayerMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "InspectedPlayerId");
		}

		// The new PlayerId comes from slot 3, the value side of a Lua assignment such as
		// man.InspectedPlayerId = id.
		obj.InspectedPlayerId = LuaScriptMgr.GetPlayerId(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{

		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RemotePlayerMan obj = (CALTAVIA.RemotePlayerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsMyself(IntPtr L)
	{

		// The count includes self, so the call needs the colon form with one PlayerId argument.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerMan obj = (CALTAVIA.RemotePlayerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		bool o = obj.IsMyself(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayerData(IntPtr L)
	{

		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerMan obj = (CALTAVIA.RemotePlayerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerMan");
		// The role info must be an existing .NET LANRAREL.Realm.GRoleInfo object on the stack.
		LANRAREL.Realm.GRoleInfo arg0 = (LANRAREL.Realm.GRoleInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GRoleInfo));
		obj.SetPlayerData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayer(IntPtr L)
	{

		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerMan obj = (CALTAVIA.RemotePlayerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		// PushObject hands the returned DataRemotePlayerExtendedTroop to Lua as an object, so the
		// call yields one value.
		CALTAVIA.DataRemotePlayerExtendedTroop o = obj.GetPlayer(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFightPower(IntPtr L)
	{

		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerMan obj = (CALTAVIA.RemotePlayerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		// The long result keeps fight power values above the int range intact.
		long o = obj.GetFightPower(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestSimplePlayerData(IntPtr L)
	{

		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RemotePlayerMan obj = (CALTAVIA.RemotePlayerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		System.Action<CALTAVIA.DataRemotePlayerTroop> arg1 = null;
		// Any value in slot 3 that is not a Lua function, nil included, goes through GetNetObject
		// as a .NET delegate of the exact Action type.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<CALTAVIA.DataRemotePlayerTroop>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<CALTAVIA.DataRemotePlayerTroop>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// The wrapper captures func and L from this call. When the manager later invokes it,
			// it pushes the received troop as the single argument and calls the Lua function on
			// that same state. BeginPCall returns the stack top that PCall and EndPCall use to
			// balance the stack afterward.
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// This wrapper pushes nothing; the requested data reaches Lua only through arg1.
		obj.RequestSimplePlayerData(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestExtendedPlayerData(IntPtr L)
	{

		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RemotePlayerMan obj = (CALTAVIA.RemotePlayerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		System.Action<CALTAVIA.DataRemotePlayerExtendedTroop> arg1 = null;
		// Same callback handling as RequestSimplePlayerData, but typed for
		// DataRemotePlayerExtendedTroop.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<CALTAVIA.DataRemotePlayerExtendedTroop>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<CALTAVIA.DataRemotePlayerExtendedTroop>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.RequestExtendedPlayerData(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestTopArenaPlayerData(IntPtr L)
	{

		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RemotePlayerMan obj = (CALTAVIA.RemotePlayerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		System.Action<CALTAVIA.DataRemotePlayerTopArenaTroop> arg1 = null;
		// Same callback handling again, typed for DataRemotePlayerTopArenaTroop.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<CALTAVIA.DataRemotePlayerTopArenaTroop>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<CALTAVIA.DataRemotePlayerTopArenaTroop>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.RequestTopArenaPlayerData(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Pushed by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.RemotePlayerMan);
}
