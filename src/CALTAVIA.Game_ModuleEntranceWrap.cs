/*
 * Exposes CALTAVIA.Game.ModuleEntrance to Lua as the library FF.Game.ModuleEntrance. Register
 * passes a parameterless constructor, a type query and eight field getter/setter pairs to
 * LuaScriptMgr.RegisterLib. Each accessor is a native callback that takes the target object from
 * stack slot 1 and reports a nil target by field name. A getter then pushes the field's value and
 * returns 1. A setter reads the new value from slot 3, assigns it and returns 0. Lua numbers
 * arrive as doubles and are narrowed to Int32, and the module enum crosses as its integer value.
 * subModules holds entries of this same type, so nested entries go through these same bindings.
 */
using LuaInterface;
using System;

public class FF_Game_ModuleEntranceWrap
{
	public static void Register(IntPtr L)
	{
		// Only two callable functions are listed here; all per-instance data is reached through
		// the field table below.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_ModuleEntrance),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua-visible name with its getter and setter, so a script writing
		// entry.name reaches get_name or set_name.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("module", get_module, set_module),
			new LuaField("name", get_name, set_name),
			new LuaField("icon", get_icon, set_icon),
			new LuaField("id", get_id, set_id),
			new LuaField("pos", get_pos, set_pos),
			new LuaField("conf", get_conf, set_conf),
			new LuaField("subModules", get_subModules, set_subModules),
			new LuaField("numOfNew", get_numOfNew, set_numOfNew),
		};

		// The library is tied to ModuleEntrance instances, and typeof(object) is given as the base
		// type.
		LuaScriptMgr.RegisterLib(L, "FF.Game.ModuleEntrance", typeof(CALTAVIA.Game.ModuleEntrance), regs, fields, typeof(object));
	}

	/// <summary>
	/// Cached once and returned by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.ModuleEntrance);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_ModuleEntrance(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments constructs an object; New with one or more arguments
		// raises a Lua error instead.
		if (count == 0)
		{
			CALTAVIA.Game.ModuleEntrance obj = new CALTAVIA.Game.ModuleEntrance();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.ModuleEntrance.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_module(IntPtr L)
	{
		// Slot 1 holds the object being indexed; the cast throws if it holds a different wrapped
		// type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "module");


		// The enum is pushed as its Int32 value, so Lua sees a plain number; set_module converts
		// back the same way.
		LuaScriptMgr.Push(L, (System.Int32)obj.module);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "name");


		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "icon");


		LuaScriptMgr.Push(L, obj.icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "id");


		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "pos");


		LuaScriptMgr.Push(L, obj.pos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_conf(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "conf");


		// conf is pushed as a wrapped object, matching the GetNetObject read in set_conf.
		LuaScriptMgr.PushObject(L, obj.conf);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_subModules(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "subModules");


		// Pushed as an array of wrapped ModuleEntrance objects, each served by these same
		// bindings.
		LuaScriptMgr.PushArray(L, obj.subModules);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_numOfNew(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "numOfNew");


		LuaScriptMgr.Push(L, obj.numOfNew);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_module(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "module");


		// Slot 3 is the assigned value, after the object in slot 1 and the key in slot 2. The
		// double is truncated to Int32 before the enum cast, so 2.9 becomes 2, and an enum cast
		// accepts any integer.
		obj.module = (CALTAVIA.ModuleName)(System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "name");


		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "icon");


		obj.icon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "id");


		// The double is truncated toward zero, so setting id to -1.5 stores -1.
		obj.id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "pos");


		obj.pos = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_conf(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "conf");


		// The object in slot 3 is requested as the Module type so it can be stored in the field.
		obj.conf = (CALTAVIA.ConfSystemConst.Module)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfSystemConst.Module));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_subModules(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "subModules");


		// Replaces the whole array with one read from slot 3 as ModuleEntrance elements.
		obj.subModules = LuaScriptMgr.GetArrayObject<CALTAVIA.Game.ModuleEntrance>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_numOfNew(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ModuleEntrance obj = (CALTAVIA.Game.ModuleEntrance)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "numOfNew");


		obj.numOfNew = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
