/*
 * Exposes CALTAVIA.ConfHomeLandDecorationItem to Lua as FF.ConfHomeLandDecorationItem, adding five
 * fields to those of its parent ConfHomeLandDecorationBase. Two fields are plain integers, and two
 * are arrays of config objects moved through PushArray and GetArrayObject. The fifth is a single
 * ConfRenderToUISet object moved through PushObject and GetNetObject. Each setter assigns a whole
 * new value; none edits an existing array or object in place.
 */
using System;
using LuaInterface;

public class FF_ConfHomeLandDecorationItemWrap
{
	static Type classType = typeof(CALTAVIA.ConfHomeLandDecorationItem);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfHomeLandDecorationItem),
			new LuaMethod("GetClassType", GetClassType)
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("decoration_value", get_decoration_value, set_decoration_value),
			new LuaField("forgecosts", get_forgecosts, set_forgecosts),
			new LuaField("team_attrs", get_team_attrs, set_team_attrs),
			new LuaField("model_id", get_model_id, set_model_id),
			new LuaField("ui_bundle_set", get_ui_bundle_set, set_ui_bundle_set)
		};

		// ConfHomeLandDecorationBase is named as the parent type here, unlike the System.Object
		// used for the base wrapper itself.
		LuaScriptMgr.RegisterLib(L, "FF.ConfHomeLandDecorationItem", typeof(CALTAVIA.ConfHomeLandDecorationItem), methods, fields, typeof(CALTAVIA.ConfHomeLandDecorationBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfHomeLandDecorationItem(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfHomeLandDecorationItem obj = new CALTAVIA.ConfHomeLandDecorationItem();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Arguments are not accepted; New(x) raises this Lua error rather than creating an
			// item.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfHomeLandDecorationItem.New");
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
	static int get_decoration_value(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationItem o = (CALTAVIA.ConfHomeLandDecorationItem)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "decoration_value");

		LuaScriptMgr.Push(L, o.decoration_value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_forgecosts(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationItem o = (CALTAVIA.ConfHomeLandDecorationItem)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "forgecosts");

		// The ConfCost array is pushed as one value; get_team_attrs does the same with its
		// ConfCommonAttrSetPack array.
		LuaScriptMgr.PushArray(L, o.forgecosts);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_team_attrs(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationItem o = (CALTAVIA.ConfHomeLandDecorationItem)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "team_attrs");

		LuaScriptMgr.PushArray(L, o.team_attrs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_model_id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationItem o = (CALTAVIA.ConfHomeLandDecorationItem)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "model_id");

		LuaScriptMgr.Push(L, o.model_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ui_bundle_set(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationItem o = (CALTAVIA.ConfHomeLandDecorationItem)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "ui_bundle_set");

		// This single config object goes through PushObject, not the Push call that the integer
		// getters use.
		LuaScriptMgr.PushObject(L, o.ui_bundle_set);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_decoration_value(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationItem o = (CALTAVIA.ConfHomeLandDecorationItem)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "decoration_value");

		// decoration_value uses the truncating Int32 conversion, so 0.5 becomes 0.
		o.decoration_value = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_forgecosts(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationItem o = (CALTAVIA.ConfHomeLandDecorationItem)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "forgecosts");

		// Slot 3 is read as an array of ConfCost elements, and the result replaces o.forgecosts as
		// a whole.
		o.forgecosts = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCost>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_team_attrs(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationItem o = (CALTAVIA.ConfHomeLandDecorationItem)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "team_attrs");

		// The element type here is ConfCommonAttrSetPack, the same type that get_team_attrs pushes
		// from this member.
		o.team_attrs = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCommonAttrSetPack>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_model_id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationItem o = (CALTAVIA.ConfHomeLandDecorationItem)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "model_id");

		// The Int32 cast truncates fractions, so 12.6 becomes model id 12.
		o.model_id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ui_bundle_set(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationItem o = (CALTAVIA.ConfHomeLandDecorationItem)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "ui_bundle_set");

		// GetNetObject is given ConfRenderToUISet as the expected type for slot 3, and the result
		// is cast to that type before it is assigned.
		o.ui_bundle_set = (CALTAVIA.ConfRenderToUISet)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfRenderToUISet));
		return 0;
	}
}
