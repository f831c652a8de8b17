/*
 * Exposes CALTAVIA.Unity.GalleryListTypeData to Lua under the name FF.Unity.GalleryListTypeData.
 * Register builds two static functions and nine field accessors and hands them to
 * LuaScriptMgr.RegisterLib, after which each accessor runs as a LuaCSFunction callback that reads
 * its arguments from the Lua stack. Getters take the target object from stack slot 1 and push one
 * value. Setters take the object from slot 1 and the new value from slot 3, and push nothing.
 * Every accessor reports a nil target through NilTargetError, passing the field's name.
 */
using System;
using LuaInterface;
public class EvdeDor_GalleryListTypeDataWrap
{
	public static void Register(IntPtr L)
	{
		// Static functions callable on the Lua class table: New builds an instance and
		// GetClassType returns the wrapped System.Type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateEvdeDor_GalleryListTypeData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua-visible name with a getter and a setter. All nine here are
		// read-write, and the names match the C# members exactly, including the lowercase data.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("data", get_data, set_data),
			new LuaField("Level", get_Level, set_Level),
			new LuaField("Folding", get_Folding, set_Folding),
			new LuaField("DisableFoldOrUnFold", get_DisableFoldOrUnFold, set_DisableFoldOrUnFold),
			new LuaField("DisableManualFold", get_DisableManualFold, set_DisableManualFold),
			new LuaField("FoldedByUpperLevel", get_FoldedByUpperLevel, set_FoldedByUpperLevel),
			new LuaField("Selected", get_Selected, set_Selected),
			new LuaField("Selectable", get_Selectable, set_Selectable),
			new LuaField("Disabled", get_Disabled, set_Disabled),
		};

		// The last argument registers System.Object as the base type of the Lua class.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.GalleryListTypeData", typeof(CALTAVIA.Unity.GalleryListTypeData), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Lua-side constructor that accepts only an empty argument list. New() pushes an instance made
	/// by the parameterless constructor and returns 1 result, while New(x) raises a Lua error
	/// naming the method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_GalleryListTypeData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Unity.GalleryListTypeData obj = new CALTAVIA.Unity.GalleryListTypeData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.GalleryListTypeData.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the cached classType field, so Lua code can get the System.Type without an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter pattern shared by all nine get_ functions: slot 1 holds the object the field was read
	/// on, it is cast to the wrapped type, and the return value 1 tells Lua one result was pushed.
	/// data is pushed with PushVarObject, while the other getters use the typed Push overloads.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "data");

		LuaScriptMgr.PushVarObject(L, obj.data);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Level");

		LuaScriptMgr.Push(L, obj.Level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Folding(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Folding");

		LuaScriptMgr.Push(L, obj.Folding);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DisableFoldOrUnFold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "DisableFoldOrUnFold");

		LuaScriptMgr.Push(L, obj.DisableFoldOrUnFold);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DisableManualFold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "DisableManualFold");

		LuaScriptMgr.Push(L, obj.DisableManualFold);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FoldedByUpperLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "FoldedByUpperLevel");

		LuaScriptMgr.Push(L, obj.FoldedByUpperLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Selected(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Selected");

		LuaScriptMgr.Push(L, obj.Selected);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Selectable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Selectable");

		LuaScriptMgr.Push(L, obj.Selectable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Disabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Disabled");

		LuaScriptMgr.Push(L, obj.Disabled);
		return 1;
	}

	/// <summary>
	/// Setter pattern shared by all nine set_ functions: slot 1 is the object, slot 2 is skipped,
	/// and slot 3 holds the assigned value, matching the (object, key, value) order Lua uses for
	/// assignment through __newindex. The return value 0 means nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "data");

		obj.data = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Level");

		// The number from GetNumber is cast to int, which drops the fraction toward zero, so
		// assigning 2.7 stores 2 and -1.5 stores -1.
		obj.Level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Folding(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Folding");

		// GetBoolean reads slot 3 as a Lua boolean, and the same call backs every bool setter
		// below.
		obj.Folding = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DisableFoldOrUnFold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "DisableFoldOrUnFold");

		obj.DisableFoldOrUnFold = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DisableManualFold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "DisableManualFold");

		obj.DisableManualFold = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FoldedByUpperLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "FoldedByUpperLevel");

		// FoldedByUpperLevel is stored as an int taken from a Lua number and truncated like Level,
		// unlike the boolean flags around it.
		obj.FoldedByUpperLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Selected(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Selected");

		obj.Selected = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Selectable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Selectable");

		obj.Selectable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Disabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GalleryListTypeData obj = (CALTAVIA.Unity.GalleryListTypeData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Disabled");

		obj.Disabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Cached Type pushed by GetClassType; it is the same type passed to RegisterLib.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.GalleryListTypeData);
}
