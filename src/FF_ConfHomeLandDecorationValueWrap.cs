/*
 * Exposes CALTAVIA.ConfHomeLandDecorationValue to Lua scripts under the name
 * FF.ConfHomeLandDecorationValue. Register must run first: it hands LuaScriptMgr.RegisterLib a
 * table of two callable methods and a table of four field accessor pairs. After that Lua calls the
 * static callbacks, and each one takes its target object from stack slot 1 and either pushes one
 * field or stores one value read from slot 3. The static classType is the only state the callbacks
 * share.
 */
using System;
using LuaInterface;

public class FF_ConfHomeLandDecorationValueWrap
{
	public static void Register(IntPtr L)
	{
		// Maps Lua-visible names to callbacks: New builds an instance and GetClassType returns the
		// wrapped System.Type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfHomeLandDecorationValue),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry binds a Lua field name, spelled like the C# member, to its getter and its
		// setter callback.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("id", get_id, set_id),
			new LuaField("decoration_value", get_decoration_value, set_decoration_value),
			new LuaField("team_attrs", get_team_attrs, set_team_attrs),
			new LuaField("showTips", get_showTips, set_showTips),
		};

		// Passes System.Object as the last argument, where the item wrappers below pass
		// CALTAVIA.ConfItem.
		LuaScriptMgr.RegisterLib(L, "FF.ConfHomeLandDecorationValue", typeof(CALTAVIA.ConfHomeLandDecorationValue), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfHomeLandDecorationValue(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed, and only a call with none is
		// accepted, so New() yields one new object while New(1) falls through to the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfHomeLandDecorationValue obj = new CALTAVIA.ConfHomeLandDecorationValue();
			// PushObject puts the new instance on the Lua stack, and returning 1 tells Lua that
			// one result was pushed.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}


		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfHomeLandDecorationValue.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached System.Type of the wrapped class as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		// Slot 1 holds the target instance; a non-null object of another C# type throws
		// InvalidCastException at the cast below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationValue obj = (CALTAVIA.ConfHomeLandDecorationValue)o;

		// A nil target is passed to NilTargetError together with the field name before the field
		// is read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_decoration_value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationValue obj = (CALTAVIA.ConfHomeLandDecorationValue)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "decoration_value");
		LuaScriptMgr.Push(L, obj.decoration_value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_team_attrs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationValue obj = (CALTAVIA.ConfHomeLandDecorationValue)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "team_attrs");
		// team_attrs is an array, so it goes through PushArray rather than Push.
		LuaScriptMgr.PushArray(L, obj.team_attrs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showTips(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationValue obj = (CALTAVIA.ConfHomeLandDecorationValue)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "showTips");
		LuaScriptMgr.Push(L, obj.showTips);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationValue obj = (CALTAVIA.ConfHomeLandDecorationValue)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		// The new value comes from slot 3 and slot 2 is skipped; if GetNumber returns a double, a
		// value such as 4.8 is truncated to 4 by the int cast.
		obj.id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_decoration_value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationValue obj = (CALTAVIA.ConfHomeLandDecorationValue)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "decoration_value");
		obj.decoration_value = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_team_attrs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationValue obj = (CALTAVIA.ConfHomeLandDecorationValue)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "team_attrs");
		// GetArrayObject converts the value in slot 3 into a ConfCommonAttrSetPack array, and the
		// assignment replaces the field's old reference.
		obj.team_attrs = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCommonAttrSetPack>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showTips(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationValue obj = (CALTAVIA.ConfHomeLandDecorationValue)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "showTips");
		// GetBoolean reads slot 3 as the new showTips flag, and returning 0 sends no results back
		// to Lua.
		obj.showTips = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Set once by the static initializer and read by every GetClassType call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfHomeLandDecorationValue);
}
