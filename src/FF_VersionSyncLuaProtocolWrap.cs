/*
 * Exposes the VersionSyncLuaProtocol class to Lua as FF.VersionSyncLuaProtocol. Register hands the
 * name-to-callback tables to LuaScriptMgr.RegisterLib, and from then on each Lua call lands in one
 * of the static callbacks below. Each callback reads its arguments from the Lua stack, calls the
 * matching member on the CLR object, and pushes any result back. Instance callbacks expect the
 * object in stack slot 1, where a colon call such as p:GetTask() puts it, and return how many
 * values they pushed.
 */
using System;
using LuaInterface;

public class FF_VersionSyncLuaProtocolWrap
{
	/// <summary>
	/// This must run on a live Lua state before scripts use FF.VersionSyncLuaProtocol. The last
	/// RegisterLib argument passes VersionSyncUnit&lt;LuaProtocol&gt; as a second type next to the
	/// wrapped class.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]{
			new LuaMethod("GetSendProtocol", GetSendProtocol),
			new LuaMethod("GetTask", GetTask),
			new LuaMethod("OnReceiveProtocol", OnReceiveProtocol),
			new LuaMethod("New", _CreateFF_VersionSyncLuaProtocol),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Both fields have a null setter, so Lua can read ProtocolType and UnitIdentifier, but
		// this wrapper gives it no way to assign them.
		LuaField[] fields = new LuaField[]{
			new LuaField("ProtocolType", get_ProtocolType, null),
			new LuaField("UnitIdentifier", get_UnitIdentifier, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.VersionSyncLuaProtocol", typeof(CALTAVIA.VersionSyncLuaProtocol), methods, fields, typeof(CALTAVIA.VersionSyncUnit<LANRAREL.IO.LuaProtocol>));
	}

	/// <summary>
	/// Only exactly two stack values are accepted. FF.VersionSyncLuaProtocol.New("t", "u") reads
	/// "t" as the protocol type and "u" as the unit identifier, and any other count raises a Lua
	/// error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_VersionSyncLuaProtocol(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.String ___protocolType = LuaScriptMgr.GetLuaString(L, 1);
			System.String ___unitIdentifier = LuaScriptMgr.GetLuaString(L, 2);
			CALTAVIA.VersionSyncLuaProtocol obj = new CALTAVIA.VersionSyncLuaProtocol(___protocolType, ___unitIdentifier);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.VersionSyncLuaProtocol.New");
		return 0;
	}

	static Type classType = typeof(CALTAVIA.VersionSyncLuaProtocol);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ProtocolType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VersionSyncLuaProtocol obj = (CALTAVIA.VersionSyncLuaProtocol)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ProtocolType");
		LuaScriptMgr.Push(L, obj.ProtocolType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnitIdentifier(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VersionSyncLuaProtocol obj = (CALTAVIA.VersionSyncLuaProtocol)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UnitIdentifier");
		LuaScriptMgr.Push(L, obj.UnitIdentifier);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSendProtocol(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VersionSyncLuaProtocol obj = (CALTAVIA.VersionSyncLuaProtocol)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VersionSyncLuaProtocol");
		LANRAREL.IO.Protocol o = obj.GetSendProtocol();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VersionSyncLuaProtocol obj = (CALTAVIA.VersionSyncLuaProtocol)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VersionSyncLuaProtocol");
		CALTAVIA.NetworkTask o = obj.GetTask();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReceiveProtocol(IntPtr L)
	{
		// Self is in slot 1 and a LuaProtocol in slot 2. Nothing is pushed back, so Lua gets no
		// result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VersionSyncLuaProtocol obj = (CALTAVIA.VersionSyncLuaProtocol)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VersionSyncLuaProtocol");
		LANRAREL.IO.LuaProtocol arg0 = (LANRAREL.IO.LuaProtocol)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.IO.LuaProtocol));
		obj.OnReceiveProtocol(arg0);
		return 0;
	}
}
