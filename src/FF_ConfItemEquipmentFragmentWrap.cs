/*
 * Wraps CALTAVIA.ConfItemEquipmentFragment for Lua as FF.ConfItemEquipmentFragment, with
 * CALTAVIA.ConfItem as the last RegisterLib argument. Register must be called with the Lua state
 * before scripts can use that name; it publishes New, GetClassType and getter/setter pairs for
 * target_equipment_id and compose_need_count. Both fields are integers, so the getters push them
 * with Push and the setters read slot 3 through GetNumber cast to int.
 */
using System;
using LuaInterface;

public class FF_ConfItemEquipmentFragmentWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfItemEquipmentFragment),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("target_equipment_id", get_target_equipment_id, set_target_equipment_id),
			new LuaField("compose_need_count", get_compose_need_count, set_compose_need_count),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfItemEquipmentFragment", typeof(CALTAVIA.ConfItemEquipmentFragment), regs, fields, typeof(CALTAVIA.ConfItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItemEquipmentFragment(IntPtr L)
	{
		// Any argument, as in New(7), makes count 1 and skips construction.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfItemEquipmentFragment obj = new CALTAVIA.ConfItemEquipmentFragment();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}


		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItemEquipmentFragment.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_target_equipment_id(IntPtr L)
	{
		// Slot 1 carries the fragment instance; an object of another C# type fails at the cast
		// with InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipmentFragment obj = (CALTAVIA.ConfItemEquipmentFragment)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "target_equipment_id");
		LuaScriptMgr.Push(L, obj.target_equipment_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_compose_need_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipmentFragment obj = (CALTAVIA.ConfItemEquipmentFragment)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "compose_need_count");
		LuaScriptMgr.Push(L, obj.compose_need_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_target_equipment_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipmentFragment obj = (CALTAVIA.ConfItemEquipmentFragment)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "target_equipment_id");
		// Slot 3 holds the assigned value; if GetNumber returns a double, a value like 12.5 is
		// truncated to 12 by the int cast.
		obj.target_equipment_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_compose_need_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipmentFragment obj = (CALTAVIA.ConfItemEquipmentFragment)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "compose_need_count");
		// Follows the same pattern as target_equipment_id, and returning 0 reports no results to
		// Lua.
		obj.compose_need_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Initialized once, before GetClassType first reads it.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfItemEquipmentFragment);
}
