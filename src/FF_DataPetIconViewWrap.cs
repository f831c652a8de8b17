/*
 * Exposes CALTAVIA.DataPetIconView to Lua as FF.DataPetIconView, with New, GetClassType and six
 * fields. Getters read the view from stack slot 1 and push one value. Setters take the new value
 * from slot 3 and return no results. New accepts only a call with no arguments.
 */
using System;
using LuaInterface;

public class FF_DataPetIconViewWrap
{
	/// <summary>
	/// The type that GetClassType hands back to Lua.
	/// </summary>
	private static Type classType = typeof(CALTAVIA.DataPetIconView);

	public static void Register(IntPtr L)
	{
		LuaMethod[] array = new LuaMethod[]
		{
			new LuaMethod("New", new LuaCSFunction(FF_DataPetIconViewWrap._CreateFF_DataPetIconView)),
			new LuaMethod("GetClassType", new LuaCSFunction(FF_DataPetIconViewWrap.GetClassType))
		};
		// cfgid, name, level and star can be written from Lua. Name and NameWithColor have a null
		// setter, so Lua can only read them.
		LuaField[] array2 = new LuaField[]
		{
			new LuaField("cfgid", new LuaCSFunction(FF_DataPetIconViewWrap.get_cfgid), new LuaCSFunction(FF_DataPetIconViewWrap.set_cfgid)),
			new LuaField("name", new LuaCSFunction(FF_DataPetIconViewWrap.get_name), new LuaCSFunction(FF_DataPetIconViewWrap.set_name)),
			new LuaField("level", new LuaCSFunction(FF_DataPetIconViewWrap.get_level), new LuaCSFunction(FF_DataPetIconViewWrap.set_level)),
			new LuaField("star", new LuaCSFunction(FF_DataPetIconViewWrap.get_star), new LuaCSFunction(FF_DataPetIconViewWrap.set_star)),
			new LuaField("Name", new LuaCSFunction(FF_DataPetIconViewWrap.get_Name), null),
			new LuaField("NameWithColor", new LuaCSFunction(FF_DataPetIconViewWrap.get_NameWithColor), null)
		};
		// RegisterLib binds both arrays under FF.DataPetIconView, with object as the base type.
		LuaScriptMgr.RegisterLib(L, "FF.DataPetIconView", typeof(CALTAVIA.DataPetIconView), array, array2, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_DataPetIconView(IntPtr L)
	{
		// Any argument count other than zero is rejected, because only the parameterless
		// constructor is exposed.
		int count = LuaDLL.lua_gettop(L);
		int result;
		if (count == 0)
		{
			CALTAVIA.DataPetIconView obj = new CALTAVIA.DataPetIconView();
			LuaScriptMgr.PushObject(L, obj);
			result = 1;
		}
		else
		{
			// Reached with one or more arguments. The Lua error names FF.DataPetIconView.New.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataPetIconView.New");
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, FF_DataPetIconViewWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cfgid(IntPtr L)
	{
		// A null instance is reported with the field name before the value is pushed, and every
		// getter in this class repeats this pattern.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataPetIconView dataPetIconView = (CALTAVIA.DataPetIconView)luaObject;
		if (dataPetIconView == null)
		{
			LuaScriptMgr.NilTargetError(L, "cfgid");
		}
		LuaScriptMgr.Push(L, dataPetIconView.cfgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_name(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataPetIconView dataPetIconView = (CALTAVIA.DataPetIconView)luaObject;
		if (dataPetIconView == null)
		{
			LuaScriptMgr.NilTargetError(L, "name");
		}
		// The lowercase name is a read-write field and is separate from the read-only Name pushed
		// by get_Name.
		LuaScriptMgr.Push(L, dataPetIconView.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_level(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataPetIconView dataPetIconView = (CALTAVIA.DataPetIconView)luaObject;
		if (dataPetIconView == null)
		{
			LuaScriptMgr.NilTargetError(L, "level");
		}
		LuaScriptMgr.Push(L, dataPetIconView.level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_star(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataPetIconView dataPetIconView = (CALTAVIA.DataPetIconView)luaObject;
		if (dataPetIconView == null)
		{
			LuaScriptMgr.NilTargetError(L, "star");
		}
		LuaScriptMgr.Push(L, dataPetIconView.star);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Name(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataPetIconView dataPetIconView = (CALTAVIA.DataPetIconView)luaObject;
		if (dataPetIconView == null)
		{
			LuaScriptMgr.NilTargetError(L, "Name");
		}
		// Name is read straight from the view, and the wrapper adds no formatting of its own.
		LuaScriptMgr.Push(L, dataPetIconView.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NameWithColor(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataPetIconView dataPetIconView = (CALTAVIA.DataPetIconView)luaObject;
		if (dataPetIconView == null)
		{
			LuaScriptMgr.NilTargetError(L, "NameWithColor");
		}
		LuaScriptMgr.Push(L, dataPetIconView.NameWithColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cfgid(IntPtr L)
	{
		// The target comes from slot 1 and the new value from slot 3; slot 2 is not read.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataPetIconView dataPetIconView = (CALTAVIA.DataPetIconView)luaObject;
		if (dataPetIconView == null)
		{
			LuaScriptMgr.NilTargetError(L, "cfgid");
		}
		// The Lua number is truncated to int, so 3.9 gives 3 and -1.5 gives -1. level and star are
		// converted the same way.
		dataPetIconView.cfgid = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_name(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataPetIconView dataPetIconView = (CALTAVIA.DataPetIconView)luaObject;
		if (dataPetIconView == null)
		{
			LuaScriptMgr.NilTargetError(L, "name");
		}
		// GetString reads slot 3 as a string for the lowercase name field, while Name stays
		// read-only.
		dataPetIconView.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_level(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataPetIconView dataPetIconView = (CALTAVIA.DataPetIconView)luaObject;
		if (dataPetIconView == null)
		{
			LuaScriptMgr.NilTargetError(L, "level");
		}
		dataPetIconView.level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_star(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataPetIconView dataPetIconView = (CALTAVIA.DataPetIconView)luaObject;
		if (dataPetIconView == null)
		{
			LuaScriptMgr.NilTargetError(L, "star");
		}
		dataPetIconView.star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
