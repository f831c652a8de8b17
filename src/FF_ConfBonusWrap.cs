/*
 * Exposes CALTAVIA.ConfBonus to Lua as FF.ConfBonus and adds a Clone method to the usual
 * zero-argument New and GetClassType. Five fields (bonus_type, bonus_id, bonus_count, up_float,
 * highlight) get both a getter and a setter. NameWithColor, Name and Description are registered
 * with a null setter, so scripts can only read them. Getters resolve the bonus from stack slot 1
 * and push one value. Setters read the new value from slot 3, push nothing, and truncate numeric
 * and enum input to int.
 */
using System;
using LuaInterface;

public class FF_ConfBonusWrap
{
	static Type classType = typeof(CALTAVIA.ConfBonus);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Clone", Clone),
			new LuaMethod("New", _CreateFF_ConfBonus),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Entries with a null setter are read-only from Lua, because no write callback is
		// registered for them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("bonus_type", get_bonus_type, set_bonus_type),
			new LuaField("bonus_id", get_bonus_id, set_bonus_id),
			new LuaField("bonus_count", get_bonus_count, set_bonus_count),
			new LuaField("up_float", get_up_float, set_up_float),
			new LuaField("highlight", get_highlight, set_highlight),
			new LuaField("NameWithColor", get_NameWithColor, null),
			new LuaField("Name", get_Name, null),
			new LuaField("Description", get_Description, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfBonus", typeof(CALTAVIA.ConfBonus), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfBonus(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfBonus obj = new CALTAVIA.ConfBonus();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Reached for any non-zero argument count, since New never passes arguments on to a
		// ConfBonus constructor.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfBonus.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bonus_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBonus obj = (CALTAVIA.ConfBonus)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bonus_type");
		// bonus_type is pushed as an int, and set_bonus_type turns a number back into
		// CALTAVIA.EGoodsType.
		LuaScriptMgr.Push(L, (int)obj.bonus_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bonus_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBonus obj = (CALTAVIA.ConfBonus)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bonus_id");
		LuaScriptMgr.Push(L, obj.bonus_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bonus_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBonus obj = (CALTAVIA.ConfBonus)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bonus_count");
		LuaScriptMgr.Push(L, obj.bonus_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_up_float(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBonus obj = (CALTAVIA.ConfBonus)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "up_float");
		LuaScriptMgr.Push(L, obj.up_float);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_highlight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBonus obj = (CALTAVIA.ConfBonus)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "highlight");
		LuaScriptMgr.Push(L, obj.highlight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameWithColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBonus obj = (CALTAVIA.ConfBonus)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NameWithColor");
		// Each access reads obj.NameWithColor again, and the wrapper keeps nothing between calls;
		// Name and Description work the same way.
		LuaScriptMgr.Push(L, obj.NameWithColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBonus obj = (CALTAVIA.ConfBonus)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Name");
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Description(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBonus obj = (CALTAVIA.ConfBonus)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Description");
		LuaScriptMgr.Push(L, obj.Description);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bonus_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBonus obj = (CALTAVIA.ConfBonus)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bonus_type");
		// The Lua number is truncated to int and cast to EGoodsType with no range check, so 5.5
		// stores EGoodsType value 5 whether or not 5 is a named member.
		obj.bonus_type = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bonus_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBonus obj = (CALTAVIA.ConfBonus)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bonus_id");
		obj.bonus_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bonus_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBonus obj = (CALTAVIA.ConfBonus)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bonus_count");
		obj.bonus_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_up_float(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBonus obj = (CALTAVIA.ConfBonus)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "up_float");
		// up_float goes through the same int cast as the other numeric setters, so 1.75 from Lua
		// is stored as 1.
		obj.up_float = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_highlight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBonus obj = (CALTAVIA.ConfBonus)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "highlight");
		obj.highlight = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clone(IntPtr L)
	{
		// Clone takes only the self argument, so the argument count is checked against 1 before
		// the object is fetched.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches slot 1 as the receiver and is given FF.ConfBonus as the
		// expected type name.
		CALTAVIA.ConfBonus obj = (CALTAVIA.ConfBonus)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfBonus");
		var o = obj.Clone();
		// The result of obj.Clone() is pushed as the single return value, and this wrapper does
		// not change the receiver in slot 1.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
