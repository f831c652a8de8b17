/*
 * Exposes a network manager object to Lua as "FF.NetworkMan", with
 * CALTAVIA.Bean<CALTAVIA.NetworkMan> named as its base type. Register lists eleven callable
 * entries and three fields, of which only AutoReconnect can be written. Instance callbacks check
 * the argument count, fetch self from index 1 under the "FF.NetworkMan" name and forward the rest
 * to the manager. Several of them take CALTAVIA.NetworkTask objects, such as those created through
 * the FF.NetworkTask and FF.NetworkLuaTask wrappers, and SyncCommit and SyncCommitUncanelable push
 * a task back to the caller.
 */
using System;
using LuaInterface;
using UnityEngine;

public class FF_NetworkManWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("OnApplicationQuit", OnApplicationQuit),
			new LuaMethod("SyncCommit", SyncCommit),
			new LuaMethod("SyncCommitUncanelable", SyncCommitUncanelable),
			new LuaMethod("SendIfOnline", SendIfOnline),
			new LuaMethod("AddBackgroundTask", AddBackgroundTask),
			new LuaMethod("Update", Update),
			new LuaMethod("OnReceiveLuaResponseProtocol", OnReceiveLuaResponseProtocol),
			new LuaMethod("OnReceiveLuaError", OnReceiveLuaError),
			new LuaMethod("New", _CreateFF_NetworkMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// AutoReconnect is the only field here with a setter; ProtocolWhitelist and IsOnline are
		// read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ProtocolWhitelist", get_ProtocolWhitelist, null),
			new LuaField("IsOnline", get_IsOnline, null),
			new LuaField("AutoReconnect", get_AutoReconnect, set_AutoReconnect),
		};

		LuaScriptMgr.RegisterLib(L, "FF.NetworkMan", typeof(CALTAVIA.NetworkMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.NetworkMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_NetworkMan(IntPtr L)
	{
		// The constructor takes no arguments; passing any raises a Lua error.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			var obj = new CALTAVIA.NetworkMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.NetworkMan.New");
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
	static int get_ProtocolWhitelist(IntPtr L)
	{
		CALTAVIA.NetworkMan obj = (CALTAVIA.NetworkMan)LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ProtocolWhitelist");
		// ProtocolWhitelist is pushed with PushObject as an object reference, while the boolean
		// fields below use Push.
		LuaScriptMgr.PushObject(L, obj.ProtocolWhitelist);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsOnline(IntPtr L)
	{
		CALTAVIA.NetworkMan obj = (CALTAVIA.NetworkMan)LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsOnline");
		LuaScriptMgr.Push(L, obj.IsOnline);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoReconnect(IntPtr L)
	{
		CALTAVIA.NetworkMan obj = (CALTAVIA.NetworkMan)LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AutoReconnect");
		LuaScriptMgr.Push(L, obj.AutoReconnect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoReconnect(IntPtr L)
	{
		CALTAVIA.NetworkMan obj = (CALTAVIA.NetworkMan)LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AutoReconnect");
		// The new value is read from index 3 because a Lua field assignment passes the object, the
		// key and the value. Index 2 holds the field name "AutoReconnect".
		obj.AutoReconnect = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// A count of 1 means self only, so the call is written netMan:OnInit().
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.NetworkMan obj = (CALTAVIA.NetworkMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnApplicationQuit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.NetworkMan obj = (CALTAVIA.NetworkMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkMan");
		obj.OnApplicationQuit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncCommit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.NetworkMan obj = (CALTAVIA.NetworkMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkMan");
		CALTAVIA.NetworkTask arg0 = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.NetworkTask));
		// The task returned by the manager is pushed back, so Lua receives a task object from this
		// call.
		CALTAVIA.NetworkTask o = obj.SyncCommit(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncCommitUncanelable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.NetworkMan obj = (CALTAVIA.NetworkMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkMan");
		CALTAVIA.NetworkTask arg0 = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.NetworkTask));
		// The method name is kept exactly as the C# member spells it. Lua scripts must use
		// "SyncCommitUncanelable".
		CALTAVIA.NetworkTask o = obj.SyncCommitUncanelable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendIfOnline(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.NetworkMan obj = (CALTAVIA.NetworkMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkMan");
		// The argument is typed as the general LANRAREL.IO.Protocol, not the LuaProtocol used by
		// OnReceiveLuaResponseProtocol.
		LANRAREL.IO.Protocol arg0 = (LANRAREL.IO.Protocol)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.IO.Protocol));
		obj.SendIfOnline(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddBackgroundTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.NetworkMan obj = (CALTAVIA.NetworkMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkMan");
		CALTAVIA.NetworkTask arg0 = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.NetworkTask));
		// Nothing is pushed back, so from Lua this call returns no values.
		obj.AddBackgroundTask(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.NetworkMan obj = (CALTAVIA.NetworkMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkMan");
		obj.Update();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReceiveLuaResponseProtocol(IntPtr L)
	{
		// Three slots are expected: self, a string at index 2 and a LuaProtocol object at index 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.NetworkMan obj = (CALTAVIA.NetworkMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		LANRAREL.IO.LuaProtocol arg1 = (LANRAREL.IO.LuaProtocol)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.IO.LuaProtocol));
		obj.OnReceiveLuaResponseProtocol(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReceiveLuaError(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.NetworkMan obj = (CALTAVIA.NetworkMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The number is truncated to int, so 404.9 is passed as 404.
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.OnReceiveLuaError(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// This field is read by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.NetworkMan);
}
