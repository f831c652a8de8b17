/*
 * Exposes CALTAVIA.ConfHomeLandDecorationBase to Lua as FF.ConfHomeLandDecorationBase, with a
 * zero-argument constructor, a type query and ten fields. Seven fields (id, type, name, desc1,
 * icon_path, icon_frame_path, quality) have getter and setter pairs. NameWithColor, Name and
 * Description1 are registered with a null setter, so Lua can only read them. The item and paper
 * wrappers register their types with this one as parent. Every getter and setter takes the target
 * from stack slot 1 and checks it for null before touching a member.
 */
using System;
using LuaInterface;

public class FF_ConfHomeLandDecorationBaseWrap
{
	static Type classType = typeof(CALTAVIA.ConfHomeLandDecorationBase);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfHomeLandDecorationBase),
			new LuaMethod("GetClassType", GetClassType)
		};

		// Lower-case name and upper-case Name are separate entries bound to separate members,
		// o.name and o.Name; only the lower-case one is writable.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("id", get_id, set_id),
			new LuaField("type", get_type, set_type),
			new LuaField("name", get_name, set_name),
			new LuaField("desc1", get_desc1, set_desc1),
			new LuaField("icon_path", get_icon_path, set_icon_path),
			new LuaField("icon_frame_path", get_icon_frame_path, set_icon_frame_path),
			new LuaField("quality", get_quality, set_quality),
			new LuaField("NameWithColor", get_NameWithColor, null),
			new LuaField("Name", get_Name, null),
			new LuaField("Description1", get_Description1, null)
		};

		// System.Object is given as the parent type, so this type is the root of the chain that
		// the item and paper wrappers extend.
		LuaScriptMgr.RegisterLib(L, "FF.ConfHomeLandDecorationBase", typeof(CALTAVIA.ConfHomeLandDecorationBase), methods, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfHomeLandDecorationBase(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfHomeLandDecorationBase obj = new CALTAVIA.ConfHomeLandDecorationBase();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any call that passes an argument, such as New(1), gets a Lua error naming
			// FF.ConfHomeLandDecorationBase.New.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfHomeLandDecorationBase.New");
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
	static int get_id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		// A null target reaches NilTargetError with the field name "id"; a non-null object of
		// another type fails earlier, at the cast, with InvalidCastException.
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "id");

		LuaScriptMgr.Push(L, o.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "type");

		// The enum is pushed as its underlying int, so Lua sees a plain number, not a named value;
		// set_type converts it back.
		LuaScriptMgr.Push(L, (int)o.type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "name");

		LuaScriptMgr.Push(L, o.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_desc1(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "desc1");

		LuaScriptMgr.Push(L, o.desc1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon_path(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "icon_path");

		LuaScriptMgr.Push(L, o.icon_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon_frame_path(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "icon_frame_path");

		LuaScriptMgr.Push(L, o.icon_frame_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_quality(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "quality");

		LuaScriptMgr.Push(L, o.quality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameWithColor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "NameWithColor");

		// Read-only from Lua: the field table gives NameWithColor no setter, so this getter is its
		// only accessor.
		LuaScriptMgr.Push(L, o.NameWithColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Name");

		// Distinct from get_name, which reads the lower-case member o.name; Name has no setter
		// registered.
		LuaScriptMgr.Push(L, o.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Description1(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Description1");

		LuaScriptMgr.Push(L, o.Description1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "id");

		// Slot 3 carries the assigned value and slot 2 is skipped; the Int32 cast drops any
		// fraction, so 7.8 becomes 7.
		o.id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_type(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "type");

		// The number passes through int and then the DecorationType cast, which C# does not
		// range-check, so a number that names no member is stored unchanged rather than rejected.
		// A fraction is truncated first, so 2.5 becomes 2.
		o.type = (CALTAVIA.ConfHomeLandDecorationBase.DecorationType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "name");

		// The string from slot 3 replaces the member directly; no length or content check is made
		// here.
		o.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_desc1(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "desc1");

		o.desc1 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon_path(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "icon_path");

		o.icon_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon_frame_path(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "icon_frame_path");

		o.icon_frame_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_quality(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationBase o = (CALTAVIA.ConfHomeLandDecorationBase)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "quality");

		// quality uses the same truncating Int32 conversion as id, so 4.99 is stored as 4.
		o.quality = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
