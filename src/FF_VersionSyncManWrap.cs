/*
 * Exposes VersionSyncMan to Lua as FF.VersionSyncMan, registered with Bean<VersionSyncMan> as its
 * second type and with no fields. Lua builds one with a zero-argument New and then calls its
 * members with colon syntax. Each member callback checks the argument count, takes the manager
 * from stack slot 1, converts the remaining slots into strings, booleans or CLR objects, and
 * forwards the call. No member callback pushes a result, so only New and GetClassType give Lua a
 * value.
 */
using System;
using LuaInterface;

public class FF_VersionSyncManWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("RegisterUnit", RegisterUnit),
			new LuaMethod("CheckShouldSync", CheckShouldSync),
			new LuaMethod("SetSyncPolicy", SetSyncPolicy),
			new LuaMethod("UpdateIfNecessary", UpdateIfNecessary),
			new LuaMethod("SetLocalVersion", SetLocalVersion),
			new LuaMethod("ClearLuaUnit", ClearLuaUnit),
			new LuaMethod("New", _CreateFF_VersionSyncMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "FF.VersionSyncMan", typeof(CALTAVIA.VersionSyncMan), methods, fields, typeof(CALTAVIA.Bean<CALTAVIA.VersionSyncMan>));
	}

	/// <summary>
	/// Passing any argument to FF.VersionSyncMan.New, even nil, makes the stack count nonzero and
	/// raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_VersionSyncMan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.VersionSyncMan obj = new CALTAVIA.VersionSyncMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.VersionSyncMan.New");
		return 0;
	}

	static Type classType = typeof(CALTAVIA.VersionSyncMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VersionSyncMan obj = (CALTAVIA.VersionSyncMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VersionSyncMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VersionSyncMan obj = (CALTAVIA.VersionSyncMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VersionSyncMan");
		CALTAVIA.VersionSyncUnit arg0 = (CALTAVIA.VersionSyncUnit)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.VersionSyncUnit));
		obj.RegisterUnit(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckShouldSync(IntPtr L)
	{
		// Whatever CheckShouldSync produces is not pushed, so a Lua caller gets no return value
		// from this check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VersionSyncMan obj = (CALTAVIA.VersionSyncMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VersionSyncMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.CheckShouldSync(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSyncPolicy(IntPtr L)
	{
		// Slot 2 is read as a string and slot 3 as a boolean, in the same order as the (string,
		// bool) parameters of SetSyncPolicy.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VersionSyncMan obj = (CALTAVIA.VersionSyncMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VersionSyncMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetSyncPolicy(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateIfNecessary(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VersionSyncMan obj = (CALTAVIA.VersionSyncMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VersionSyncMan");
		CALTAVIA.VersionSyncParams arg0 = (CALTAVIA.VersionSyncParams)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.VersionSyncParams));
		obj.UpdateIfNecessary(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLocalVersion(IntPtr L)
	{
		// The count of three covers self plus two strings. In m:SetLocalVersion("a", "b"), slot 2
		// holds "a", passed first, and slot 3 holds "b", passed second.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VersionSyncMan obj = (CALTAVIA.VersionSyncMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VersionSyncMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetLocalVersion(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearLuaUnit(IntPtr L)
	{
		// Only self is expected, so a call with any extra argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VersionSyncMan obj = (CALTAVIA.VersionSyncMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VersionSyncMan");
		obj.ClearLuaUnit();
		return 0;
	}
}
