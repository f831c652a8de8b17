/*
 * Exposes CALTAVIA.FurnaceMan.Data to Lua as FF.FurnaceMan.Data, with a no-argument constructor, a
 * class-type query and read/write access to its three fields. Each accessor takes the target from
 * stack slot 1, casts it to Data, and then either pushes the field or stores the value from slot
 * 3. Register must run before Lua code refers to the name.
 */
using LuaInterface;

public class FF_FurnaceMan_DataWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod [] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_FurnaceMan_Data),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("data", get_data, set_data),
			new LuaField("isChecked", get_isChecked, set_isChecked),
			new LuaField("luaItemIndex", get_luaItemIndex, set_luaItemIndex),
		};

		LuaScriptMgr.RegisterLib(L, "FF.FurnaceMan.Data", typeof(CALTAVIA.FurnaceMan.Data), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_FurnaceMan_Data(System.IntPtr L)
	{
		// Any argument at all is rejected, so New works only when called with an empty argument
		// list.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.FurnaceMan.Data obj = new CALTAVIA.FurnaceMan.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return below
			// exists only because the method must yield an int.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.FurnaceMan.Data.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_data(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan.Data obj = (CALTAVIA.FurnaceMan.Data)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "data");

		// data is typed object, so its value goes through the variant push rather than a typed
		// Push.
		LuaScriptMgr.PushVarObject(L, obj.data);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isChecked(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan.Data obj = (CALTAVIA.FurnaceMan.Data)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "isChecked");

		LuaScriptMgr.Push(L, obj.isChecked);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaItemIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan.Data obj = (CALTAVIA.FurnaceMan.Data)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "luaItemIndex");

		LuaScriptMgr.Push(L, obj.luaItemIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_data(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan.Data obj = (CALTAVIA.FurnaceMan.Data)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "data");

		// Slot 3 carries the assigned value, while slots 1 and 2 hold the object and the field
		// name, as in a Lua __newindex call.
		obj.data = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isChecked(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan.Data obj = (CALTAVIA.FurnaceMan.Data)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "isChecked");

		obj.isChecked = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaItemIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan.Data obj = (CALTAVIA.FurnaceMan.Data)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "luaItemIndex");

		// The Lua number is truncated toward zero, so assigning 3.9 stores 3 and -3.9 stores -3.
		obj.luaItemIndex = (int)LuaScriptMgr.GetNumber(L, 3);

		return 0;
	}

	static System.Type classType = typeof(CALTAVIA.FurnaceMan.Data);
}
