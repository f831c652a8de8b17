/*
 * Exposes CALTAVIA.DataBagSlot to Lua scripts as the library FF.DataBagSlot. Register gives
 * LuaScriptMgr a constructor, a class-type query and a table of field accessors. Each accessor
 * takes the slot object from stack slot 1, then either pushes a field value or assigns a value
 * read from slot 3. Enum fields cross the boundary as plain integers.
 */
using System;
using LuaInterface;

public class FF_DataBagSlotWrap
{
	public static void Register(IntPtr L)
	{
		// Lua-callable functions on the library table; New only accepts an empty argument list.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_DataBagSlot),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua field name with its getter and setter; itemType has a null
		// setter, so scripts can read it but get no assignment path.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("itemUuid", get_itemUuid, set_itemUuid),
			new LuaField("id", get_id, set_id),
			new LuaField("isNew", get_isNew, set_isNew),
			new LuaField("dataItem", get_dataItem, set_dataItem),
			new LuaField("bagType", get_bagType, set_bagType),
			new LuaField("itemType", get_itemType, null),
		};

		// Registers with object as the base type, so scripts see no parent wrapper type.
		LuaScriptMgr.RegisterLib(L, "FF.DataBagSlot", typeof(CALTAVIA.DataBagSlot), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_DataBagSlot(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Any argument at all, such as New(5), raises a Lua error instead of being ignored.
		if (count == 0)
		{
			CALTAVIA.DataBagSlot obj = new CALTAVIA.DataBagSlot();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataBagSlot.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns the cached classType field instead of a value built per call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_itemUuid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataBagSlot obj = (CALTAVIA.DataBagSlot)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "itemUuid");
		LuaScriptMgr.Push(L, obj.itemUuid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataBagSlot obj = (CALTAVIA.DataBagSlot)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isNew(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataBagSlot obj = (CALTAVIA.DataBagSlot)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isNew");
		LuaScriptMgr.Push(L, obj.isNew);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dataItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataBagSlot obj = (CALTAVIA.DataBagSlot)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "dataItem");
		// PushObject is used because dataItem is a reference type, while the scalar getters use
		// Push.
		LuaScriptMgr.PushObject(L, obj.dataItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bagType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataBagSlot obj = (CALTAVIA.DataBagSlot)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bagType");
		// The enum goes to Lua as its underlying int, so scripts compare bagType against numbers,
		// not names.
		LuaScriptMgr.Push(L, (int)obj.bagType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_itemType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataBagSlot obj = (CALTAVIA.DataBagSlot)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "itemType");
		LuaScriptMgr.Push(L, (int)obj.itemType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_itemUuid(IntPtr L)
	{
		// Setters read the target from slot 1 and the new value from slot 3; slot 2 is never read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataBagSlot obj = (CALTAVIA.DataBagSlot)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "itemUuid");
		obj.itemUuid = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataBagSlot obj = (CALTAVIA.DataBagSlot)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		// Lua numbers arrive as double and the cast truncates toward zero, so 2.9 becomes 2 and
		// -2.9 becomes -2.
		obj.id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isNew(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataBagSlot obj = (CALTAVIA.DataBagSlot)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isNew");
		obj.isNew = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dataItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataBagSlot obj = (CALTAVIA.DataBagSlot)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "dataItem");
		// GetNetObject is given the expected type DataItem, and its result is cast to that type.
		obj.dataItem = (CALTAVIA.DataItem)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataItem));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bagType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataBagSlot obj = (CALTAVIA.DataBagSlot)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bagType");
		// Truncates the number to int and then casts it to BagType. An int with no named member is
		// still stored as is.
		obj.bagType = (CALTAVIA.BagType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Set once at type initialization, so GetClassType can push it from the first call on.
	/// </summary>
	static Type classType = typeof(CALTAVIA.DataBagSlot);
}
