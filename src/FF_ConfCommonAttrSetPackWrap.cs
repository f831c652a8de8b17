/*
 * Exposes CALTAVIA.ConfCommonAttrSetPack to Lua under the name FF.ConfCommonAttrSetPack. Register
 * must run on a Lua state before scripts use that name. It hands RegisterLib one table of callable
 * methods and one of fields, and each field pairs a getter with a setter or with null. Each
 * callback reads its arguments from the Lua stack, works on the C# object, pushes any result and
 * returns how many values it pushed.
 */
using UnityEngine;
using System;
using LuaInterface;

public class FF_ConfCommonAttrSetPackWrap
{
	static Type classType = typeof(CALTAVIA.ConfCommonAttrSetPack);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetAttrSetValue", GetAttrSetValue),
			new LuaMethod("New", _CreateFF_ConfCommonAttrSetPack),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter makes AttrSetName, AttrSetValue and AttrSetDesc read-only from Lua, so
		// only attrset_id and attrset_count can be assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("attrset_id", get_attrset_id, set_attrset_id),
			new LuaField("attrset_count", get_attrset_count, set_attrset_count),
			new LuaField("AttrSetName", get_AttrSetName, null),
			new LuaField("AttrSetValue", get_AttrSetValue, null),
			new LuaField("AttrSetDesc", get_AttrSetDesc, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfCommonAttrSetPack", typeof(CALTAVIA.ConfCommonAttrSetPack), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfCommonAttrSetPack(IntPtr L)
	{
		// Only a call with no arguments builds an object, so New() yields a fresh instance while
		// New(1) goes to luaL_error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfCommonAttrSetPack obj = new CALTAVIA.ConfCommonAttrSetPack();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfCommonAttrSetPack.New");
		}

		// luaL_error raises a Lua error, so this return only gives the method a value on that
		// path.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attrset_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfCommonAttrSetPack obj = (CALTAVIA.ConfCommonAttrSetPack)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "attrset_id");

		LuaScriptMgr.Push(L, obj.attrset_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attrset_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfCommonAttrSetPack obj = (CALTAVIA.ConfCommonAttrSetPack)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "attrset_count");

		// attrset_count is a CALTAVIA.sint rather than a plain number, so it goes out through
		// PushValue, and set_attrset_count reads it back as that same type.
		LuaScriptMgr.PushValue(L, obj.attrset_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttrSetName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfCommonAttrSetPack obj = (CALTAVIA.ConfCommonAttrSetPack)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "AttrSetName");

		LuaScriptMgr.Push(L, obj.AttrSetName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttrSetValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfCommonAttrSetPack obj = (CALTAVIA.ConfCommonAttrSetPack)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "AttrSetValue");

		LuaScriptMgr.Push(L, obj.AttrSetValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttrSetDesc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfCommonAttrSetPack obj = (CALTAVIA.ConfCommonAttrSetPack)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "AttrSetDesc");

		LuaScriptMgr.Push(L, obj.AttrSetDesc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attrset_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfCommonAttrSetPack obj = (CALTAVIA.ConfCommonAttrSetPack)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "attrset_id");

		// The new value sits at index 3, after the target at 1 and the field name at 2, and the
		// int cast drops any fraction, so 4.9 stores 4.
		obj.attrset_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attrset_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfCommonAttrSetPack obj = (CALTAVIA.ConfCommonAttrSetPack)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "attrset_count");

		// Unlike attrset_id, the value is fetched as a CALTAVIA.sint through GetNetObject rather
		// than as a Lua number, then unboxed by the cast.
		obj.attrset_count = (CALTAVIA.sint)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.sint));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttrSetValue(IntPtr L)
	{
		// The two stack slots are the instance and an int index, as in obj:GetAttrSetValue(2),
		// which passes 2 and pushes back the string the instance returns.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfCommonAttrSetPack obj = (CALTAVIA.ConfCommonAttrSetPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfCommonAttrSetPack");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetAttrSetValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
