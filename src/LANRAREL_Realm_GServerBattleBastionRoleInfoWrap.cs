/*
 * Binds the bastion role-info record to Lua. Register builds a method table and a field table of
 * getter and setter callbacks, then passes both to LuaScriptMgr.RegisterLib under the record's
 * full type name. Every callback works only on the Lua stack it is given. Field accessors find the
 * target object in slot 1; getters push one value and return 1, and setters read the new value
 * from slot 3 and return 0. GetDataType and AppendTo check the argument count and then forward to
 * the record's own methods, and GetClassType returns the cached classType.
 */
using LuaInterface;
using System;
using System.Collections.Generic;
using System.Text;


/// <summary>
/// Exposes LANRAREL.Realm.GServerBattleBastionRoleInfo to Lua as a table of methods and fields, with
/// MarshalData named as its base type so inherited members resolve through it.
/// </summary>
public class LANRAREL_Realm_GServerBattleBastionRoleInfoWrap
{
	public static void Register(IntPtr L)
	{
		// The names on the left are what Lua scripts call, and New points at the constructor
		// wrapper below rather than at a method of the record.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GServerBattleBastionRoleInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter, so every field listed is both readable and
		// writable from Lua. A new field on the record needs its own getter, setter and entry here
		// before this wrapper exposes it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("rank", get_rank, set_rank),
			new LuaField("simpleRole", get_simpleRole, set_simpleRole),
			new LuaField("mainPartner", get_mainPartner, set_mainPartner),
			new LuaField("remainWear", get_remainWear, set_remainWear),
			new LuaField("topDestroyPlayer", get_topDestroyPlayer, set_topDestroyPlayer),
			new LuaField("defenseTime", get_defenseTime, set_defenseTime),
		};

		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GServerBattleBastionRoleInfo", typeof(LANRAREL.Realm.GServerBattleBastionRoleInfo), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GServerBattleBastionRoleInfo(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed. Only New() with none builds an
		// object; New(1) gives a count of 1 and takes the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LANRAREL.Realm.GServerBattleBastionRoleInfo obj = new LANRAREL.Realm.GServerBattleBastionRoleInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GServerBattleBastionRoleInfo.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Takes no arguments and pushes the Type held in classType, so every call returns the same
		// Type object.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rank(IntPtr L)
	{
		// Slot 1 holds the target. The cast yields null for a nil target, which NilTargetError
		// reports under the field name; the same pattern opens every accessor here.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerBattleBastionRoleInfo o = (LANRAREL.Realm.GServerBattleBastionRoleInfo)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "rank");
		LuaScriptMgr.Push(L, o.rank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_simpleRole(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerBattleBastionRoleInfo o = (LANRAREL.Realm.GServerBattleBastionRoleInfo)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "simpleRole");
		LuaScriptMgr.PushObject(L, o.simpleRole);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mainPartner(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerBattleBastionRoleInfo o = (LANRAREL.Realm.GServerBattleBastionRoleInfo)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "mainPartner");
		LuaScriptMgr.PushObject(L, o.mainPartner);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_remainWear(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerBattleBastionRoleInfo o = (LANRAREL.Realm.GServerBattleBastionRoleInfo)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "remainWear");
		LuaScriptMgr.Push(L, o.remainWear);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_topDestroyPlayer(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerBattleBastionRoleInfo o = (LANRAREL.Realm.GServerBattleBastionRoleInfo)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "topDestroyPlayer");
		// The list is pushed with PushList, while the single-object fields above go through
		// PushObject.
		LuaScriptMgr.PushList(L, o.topDestroyPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_defenseTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerBattleBastionRoleInfo o = (LANRAREL.Realm.GServerBattleBastionRoleInfo)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "defenseTime");
		LuaScriptMgr.Push(L, o.defenseTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rank(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerBattleBastionRoleInfo o = (LANRAREL.Realm.GServerBattleBastionRoleInfo)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "rank");
		// Slot 2 is skipped and the new value comes from slot 3. The number is cast to int, so 2.7
		// is stored as 2 and -2.7 as -2.
		o.rank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_simpleRole(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerBattleBastionRoleInfo o = (LANRAREL.Realm.GServerBattleBastionRoleInfo)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "simpleRole");
		// GetNetObject is given the target type, and its result is cast to GSimpleRoleInfo before
		// being assigned.
		o.simpleRole = (LANRAREL.Realm.GSimpleRoleInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GSimpleRoleInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mainPartner(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerBattleBastionRoleInfo o = (LANRAREL.Realm.GServerBattleBastionRoleInfo)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "mainPartner");
		o.mainPartner = (LANRAREL.Realm.GBattleHero)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GBattleHero));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_remainWear(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerBattleBastionRoleInfo o = (LANRAREL.Realm.GServerBattleBastionRoleInfo)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "remainWear");
		o.remainWear = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_topDestroyPlayer(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerBattleBastionRoleInfo o = (LANRAREL.Realm.GServerBattleBastionRoleInfo)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "topDestroyPlayer");
		// Replaces the whole list with the value in slot 3, which is requested as List<string>.
		o.topDestroyPlayer = (List<string>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<string>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_defenseTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerBattleBastionRoleInfo o = (LANRAREL.Realm.GServerBattleBastionRoleInfo)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "defenseTime");
		o.defenseTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		// Exactly one argument, the object itself, is required, as in info:GetDataType().
		// GetNetObjectSelf takes it from slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Realm.GServerBattleBastionRoleInfo obj = (LANRAREL.Realm.GServerBattleBastionRoleInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GServerBattleBastionRoleInfo");
		Int32 o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		// Two arguments are required: the object in slot 1 and a StringBuilder in slot 2, as in
		// info:AppendTo(sb). The builder returned by the record's AppendTo is pushed back as the
		// single result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GServerBattleBastionRoleInfo obj = (LANRAREL.Realm.GServerBattleBastionRoleInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GServerBattleBastionRoleInfo");
		StringBuilder arg0 = (StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(StringBuilder));
		StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Computed once at class initialisation, so GetClassType pushes it without evaluating typeof
	/// on each call.
	/// </summary>
	static Type classType = typeof(LANRAREL.Realm.GServerBattleBastionRoleInfo);
}
