/*
 * Gives Lua scripts access to CALTAVIA.ConfItemEXPMedicine as FF.ConfItemEXPMedicine, with one
 * read-write integer field, value, plus New and GetClassType. CALTAVIA.ConfItem is passed as the
 * last RegisterLib argument.
 */
using System;
using LuaInterface;

public class FF_ConfItemEXPMedicineWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfItemEXPMedicine),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("value", get_value, set_value),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfItemEXPMedicine", typeof(CALTAVIA.ConfItemEXPMedicine), regs, fields, typeof(CALTAVIA.ConfItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItemEXPMedicine(IntPtr L)
	{
		// New() with no arguments builds a default instance, while New(x) has count 1 and raises
		// the Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfItemEXPMedicine obj = new CALTAVIA.ConfItemEXPMedicine();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}


		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItemEXPMedicine.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEXPMedicine obj = (CALTAVIA.ConfItemEXPMedicine)o;

		// For a nil target, the field name is passed to NilTargetError before value is read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "value");
		LuaScriptMgr.Push(L, obj.value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEXPMedicine obj = (CALTAVIA.ConfItemEXPMedicine)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "value");
		// Reads slot 3, skipping slot 2, and casts the number to int; returning 0 pushes no result
		// back to Lua.
		obj.value = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	static Type classType = typeof(CALTAVIA.ConfItemEXPMedicine);
}
