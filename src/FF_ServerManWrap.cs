/*
 * Exposes the server manager to Lua as FF.ServerMan, registered with Bean<ServerMan> as its base
 * type and with no fields. Every method callback checks an exact argument count, takes the
 * instance from stack slot 1, converts the remaining slots into C# values and forwards them to the
 * ServerMan member of the same name. Numbers are cast to int or to an enum, strings go through
 * GetLuaString, player ids through GetPlayerId, and config or SDK objects through GetNetObject
 * with their type. Results are pushed with Push for primitive values and strings, and with
 * PushObject for object results.
 */
using System;
using LuaInterface;

public class FF_ServerManWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] m =
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("GetSelectedServerIndex", GetSelectedServerIndex),
			new LuaMethod("GetSelectedServerMode", GetSelectedServerMode),
			new LuaMethod("IsAppStore", IsAppStore),
			new LuaMethod("GetCurrentServerId", GetCurrentServerId),
			new LuaMethod("IsSameServer", IsSameServer),
			new LuaMethod("IsSameServerId", IsSameServerId),
			new LuaMethod("SelectServer", SelectServer),
			new LuaMethod("CheckModuleIsAudit", CheckModuleIsAudit),
			new LuaMethod("UserLogin", UserLogin),
			new LuaMethod("GetSelectedServer", GetSelectedServer),
			new LuaMethod("GetConnectedServer", GetConnectedServer),
			new LuaMethod("GetCurrentServerName", GetCurrentServerName),
			new LuaMethod("GetPlayerNameExtendByServerId", GetPlayerNameExtendByServerId),
			new LuaMethod("New", _CreateFF_ServerMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The field table is empty, so only the methods above are visible on FF.ServerMan.
		LuaField[] f =
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.ServerMan", typeof(CALTAVIA.ServerMan), m, f, typeof(CALTAVIA.Bean<CALTAVIA.ServerMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ServerMan(IntPtr L)
	{
		// New accepts only an empty call: a count of 0 pushes one new ServerMan, and any argument
		// raises the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ServerMan obj = new CALTAVIA.ServerMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ServerMan.New");
			return 0;
		}
	}

	/// <summary>
	/// Defines the type.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ServerMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// A count of 1 means the only slot is self, so this must be called as obj:OnInit().
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ServerMan obj = (CALTAVIA.ServerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSelectedServerIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ServerMan obj = (CALTAVIA.ServerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerMan");
		System.Int32 o = obj.GetSelectedServerIndex();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSelectedServerMode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ServerMan obj = (CALTAVIA.ServerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerMan");
		System.Int32 o = obj.GetSelectedServerMode();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAppStore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ServerMan obj = (CALTAVIA.ServerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerMan");
		System.Boolean o = obj.IsAppStore();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentServerId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ServerMan obj = (CALTAVIA.ServerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerMan");
		System.Int32 o = obj.GetCurrentServerId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSameServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ServerMan obj = (CALTAVIA.ServerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerMan");
		// Slot 2 is converted by GetPlayerId rather than GetNetObject, so the argument must be in
		// the form that helper reads.
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		System.Boolean o = obj.IsSameServer(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSameServerId(IntPtr L)
	{
		// Three slots are needed: the instance and two numbers, each truncated to int before the
		// comparison is forwarded.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ServerMan obj = (CALTAVIA.ServerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Boolean o = obj.IsSameServerId(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ServerMan obj = (CALTAVIA.ServerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerMan");
		CALTAVIA.ConfServerMultipleLanguage arg0 = (CALTAVIA.ConfServerMultipleLanguage)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfServerMultipleLanguage));
		obj.SelectServer(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckModuleIsAudit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ServerMan obj = (CALTAVIA.ServerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The number in slot 3 is cast straight to ModuleType, so 3 becomes the enum value whose
		// underlying number is 3; this line does not check that the value is a defined member.
		CALTAVIA.ConfAppStoreAudit.ModuleType arg1 = (CALTAVIA.ConfAppStoreAudit.ModuleType)LuaScriptMgr.GetNumber(L, 3);
		System.Boolean o = obj.CheckModuleIsAudit(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserLogin(IntPtr L)
	{
		// The login takes a string in slot 2 and an SDKInfo object in slot 3, and it pushes
		// nothing back, so the callback returns 0.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ServerMan obj = (CALTAVIA.ServerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.SDKInfo arg1 = (CALTAVIA.SDKInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.SDKInfo));
		obj.UserLogin(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSelectedServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ServerMan obj = (CALTAVIA.ServerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerMan");
		CALTAVIA.ConfServerMultipleLanguage o = obj.GetSelectedServer();
		// PushObject is used because the result is a config object rather than a primitive value.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetConnectedServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ServerMan obj = (CALTAVIA.ServerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerMan");
		CALTAVIA.DataServer o = obj.GetConnectedServer();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentServerName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ServerMan obj = (CALTAVIA.ServerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerMan");
		System.String o = obj.GetCurrentServerName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerNameExtendByServerId(IntPtr L)
	{
		// Three slots are needed: the instance, a name string and a server id number that is
		// truncated to int; the string built by ServerMan is pushed back as the only result.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ServerMan obj = (CALTAVIA.ServerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.String o = obj.GetPlayerNameExtendByServerId(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
