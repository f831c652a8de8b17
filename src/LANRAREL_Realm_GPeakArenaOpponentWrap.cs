/*
 * Exposes GPeakArenaOpponent to Lua. Register builds a method table and a field table of getter
 * and setter pairs and hands both to LuaScriptMgr.RegisterLib under the type's dotted name. Each
 * callback reads its arguments from the Lua stack and returns how many results it pushed: 1 for
 * getters and methods, 0 for setters. Field accessors find the object in stack slot 1, and setters
 * take the new value from slot 3.
 */
using System;
using LuaInterface;

public class LANRAREL_Realm_GPeakArenaOpponentWrap
{
	/// <summary>
	/// Must run against the given Lua state before scripts can use
	/// LANRAREL.Realm.GPeakArenaOpponent. In Lua, New maps to the constructor callback below, not
	/// to the static New method.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GPeakArenaOpponent),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("info", get_info, set_info),
			new LuaField("rank", get_rank, set_rank),
		};

		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GPeakArenaOpponent", typeof(LANRAREL.Realm.GPeakArenaOpponent), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GPeakArenaOpponent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New takes no arguments; any count above zero raises a Lua error with the message below
		// instead of building an object.
		if (count == 0)
		{
			LANRAREL.Realm.GPeakArenaOpponent obj = new LANRAREL.Realm.GPeakArenaOpponent();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GPeakArenaOpponent.New");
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
	static int get_info(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPeakArenaOpponent target = (LANRAREL.Realm.GPeakArenaOpponent)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "info");
		LuaScriptMgr.PushObject(L, target.info);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rank(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPeakArenaOpponent target = (LANRAREL.Realm.GPeakArenaOpponent)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "rank");
		LuaScriptMgr.Push(L, target.rank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_info(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPeakArenaOpponent target = (LANRAREL.Realm.GPeakArenaOpponent)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "info");
		// The value is fetched through GetNetObject with GRoleInfo as the expected type, then cast
		// before being stored.
		target.info = (LANRAREL.Realm.GRoleInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GRoleInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rank(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPeakArenaOpponent target = (LANRAREL.Realm.GPeakArenaOpponent)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "rank");
		// The Lua number is cast to int, which drops any fraction: 12.9 stores 12.
		target.rank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Realm.GPeakArenaOpponent obj = (LANRAREL.Realm.GPeakArenaOpponent)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GPeakArenaOpponent");
		int o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		// Expects exactly self and a StringBuilder. The builder returned and pushed is the one
		// passed in, now holding the appended element.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GPeakArenaOpponent obj = (LANRAREL.Realm.GPeakArenaOpponent)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GPeakArenaOpponent");
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	static Type classType = typeof(LANRAREL.Realm.GPeakArenaOpponent);
}
