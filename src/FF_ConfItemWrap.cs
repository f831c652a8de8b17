/*
 * Exposes CALTAVIA.ConfItem to Lua scripts as the library FF.ConfItem. Register builds a method
 * table (New, GetClassType) and a field table that pairs each Lua-visible name with a getter and
 * an optional setter, then hands both to LuaScriptMgr.RegisterLib with object as the base type.
 * All callbacks are static and share no state except the cached classType. Getters read the target
 * object from stack slot 1 and push one value; setters read the target the same way and take the
 * new value from slot 3. Three computed members have no setter, so Lua can only read them.
 */
using System;
using UnityEngine;
using LuaInterface;

public class FF_ConfItemWrap {
	/// <summary>
	/// Must run against a live Lua state before scripts use FF.ConfItem. The strings in both tables
	/// are the exact keys scripts use, so renaming one here breaks Lua callers even if the C#
	/// member keeps its name.
	/// </summary>
	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("New", _CreateFF_ConfItem),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry is a name, a getter and a setter; a null setter leaves the member with no
		// write path from Lua. The enum members type and jump_type cross the boundary as plain
		// integers.
		LuaField[] fields = new LuaField[] {
			new LuaField("id", get_id, set_id),
			new LuaField("type", get_type, set_type),
			new LuaField("name", get_name, set_name),
			new LuaField("desc1", get_desc1, set_desc1),
			new LuaField("desc2", get_desc2, set_desc2),
			new LuaField("desc3", get_desc3, set_desc3),
			new LuaField("desc4", get_desc4, set_desc4),
			new LuaField("quality", get_quality, set_quality),
			new LuaField("icon_path", get_icon_path, set_icon_path),
			new LuaField("icon_frame_path", get_icon_frame_path, set_icon_frame_path),
			new LuaField("icon_footnote_path", get_icon_footnote_path, set_icon_footnote_path),
			new LuaField("use_btn_desc", get_use_btn_desc, set_use_btn_desc),
			new LuaField("jump_type", get_jump_type, set_jump_type),
			new LuaField("pile_limit", get_pile_limit, set_pile_limit),
			new LuaField("obtain_way_ids", get_obtain_way_ids, set_obtain_way_ids),
			new LuaField("show_on_dungeon_first_complete", get_show_on_dungeon_first_complete, set_show_on_dungeon_first_complete),
			new LuaField("NameWithColor", get_NameWithColor, null),
			new LuaField("Name", get_Name, null),
			new LuaField("Description1", get_Description1, null),
		};

		// The last argument is the base type; object here means no other wrapped parent type is
		// linked to this library.
		LuaScriptMgr.RegisterLib(L, "FF.ConfItem", typeof(CALTAVIA.ConfItem), regs, fields, typeof(object));
	}

	/// <summary>
	/// Lua-side constructor that accepts only a call with no arguments. lua_gettop gives the number
	/// of values on the stack, which at entry is the argument count, so FF.ConfItem.New() creates
	/// and pushes a new instance and returns 1 for one result, while FF.ConfItem.New(5) sees a
	/// count of 1 and goes to luaL_error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItem(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			CALTAVIA.ConfItem obj = new CALTAVIA.ConfItem();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else {
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItem.New");
		}

		// No value was pushed on this path, so the result count is 0.
		return 0;
	}

	/// <summary>
	/// Cached Type pushed by GetClassType; it is the only static state in this wrapper.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfItem);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Pattern shared by every get_ method below: slot 1 holds the object the field is read from.
	/// The cast throws InvalidCastException if slot 1 wraps a non-null object of another type, and
	/// a null target is reported through NilTargetError with the field name. Returning 1 tells Lua
	/// that one result was pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "id");
		}

		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	/// <summary>
	/// type is an enum, so it is pushed as its underlying int and Lua sees a number, not a member
	/// name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "type");
		}

		LuaScriptMgr.Push(L, (int)obj.type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "name");
		}

		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_desc1(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "desc1");
		}

		LuaScriptMgr.Push(L, obj.desc1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_desc2(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "desc2");
		}

		LuaScriptMgr.Push(L, obj.desc2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_desc3(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "desc3");
		}

		LuaScriptMgr.Push(L, obj.desc3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_desc4(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "desc4");
		}

		LuaScriptMgr.Push(L, obj.desc4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_quality(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "quality");
		}

		LuaScriptMgr.Push(L, obj.quality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon_path(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "icon_path");
		}

		LuaScriptMgr.Push(L, obj.icon_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon_frame_path(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "icon_frame_path");
		}

		LuaScriptMgr.Push(L, obj.icon_frame_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon_footnote_path(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "icon_footnote_path");
		}

		LuaScriptMgr.Push(L, obj.icon_footnote_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_use_btn_desc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "use_btn_desc");
		}

		LuaScriptMgr.Push(L, obj.use_btn_desc);
		return 1;
	}

	/// <summary>
	/// Like type, jump_type reaches Lua as an int; its enum is ConfObtainWay.WayType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_jump_type(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "jump_type");
		}

		LuaScriptMgr.Push(L, (int)obj.jump_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pile_limit(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "pile_limit");
		}

		LuaScriptMgr.Push(L, obj.pile_limit);
		return 1;
	}

	/// <summary>
	/// Uses PushArray rather than Push because the field holds an array; set_obtain_way_ids reads
	/// it back as Int32 values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_obtain_way_ids(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "obtain_way_ids");
		}

		LuaScriptMgr.PushArray(L, obj.obtain_way_ids);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_show_on_dungeon_first_complete(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "show_on_dungeon_first_complete");
		}

		LuaScriptMgr.Push(L, obj.show_on_dungeon_first_complete);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua: NameWithColor, Name and Description1 are registered with a null setter,
	/// and each read pushes the member's current value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameWithColor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "NameWithColor");
		}

		LuaScriptMgr.Push(L, obj.NameWithColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "Name");
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Description1(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "Description1");
		}

		LuaScriptMgr.Push(L, obj.Description1);
		return 1;
	}

	/// <summary>
	/// Pattern shared by every set_ method below: for an assignment such as item.id = 7, the target
	/// is in slot 1 and the new value is in slot 3. GetNumber returns a double, and the int cast
	/// truncates toward zero, so 7.9 stores 7 and -1.5 stores -1. Returning 0 means no results are
	/// pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "id");
		}

		obj.id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// The number is truncated to int and then cast to the enum. C# enum casts do not check that
	/// the int matches a defined member, so any integer is stored as it is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_type(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "type");
		}

		obj.type = (CALTAVIA.ConfItem.Type)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Every string member (name, desc1 to desc4, the three icon paths and use_btn_desc) takes slot
	/// 3 through GetString in the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "name");
		}

		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_desc1(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "desc1");
		}

		obj.desc1 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_desc2(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "desc2");
		}

		obj.desc2 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_desc3(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "desc3");
		}

		obj.desc3 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_desc4(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "desc4");
		}

		obj.desc4 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Uses the same truncating int conversion as id; for example, 3.0 from Lua stores 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_quality(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "quality");
		}

		obj.quality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon_path(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "icon_path");
		}

		obj.icon_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon_frame_path(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "icon_frame_path");
		}

		obj.icon_frame_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon_footnote_path(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "icon_footnote_path");
		}

		obj.icon_footnote_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_use_btn_desc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "use_btn_desc");
		}

		obj.use_btn_desc = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// The integer is cast to ConfObtainWay.WayType rather than to a ConfItem enum, so values set
	/// from Lua must follow that enum's numbering. The conversion is the same truncate-then-cast as
	/// in set_type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_jump_type(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "jump_type");
		}

		obj.jump_type = (CALTAVIA.ConfObtainWay.WayType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pile_limit(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "pile_limit");
		}

		// pile_limit takes no range check here: 0 and negative numbers are stored as given after
		// truncation.
		obj.pile_limit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns a new array built from the Lua value in slot 3, with each element converted to
	/// Int32; this replaces the whole field rather than editing entries in place.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_obtain_way_ids(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "obtain_way_ids");
		}

		obj.obtain_way_ids = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
		return 0;
	}

	/// <summary>
	/// GetBoolean reads slot 3 as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_show_on_dungeon_first_complete(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItem obj = (CALTAVIA.ConfItem)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "show_on_dungeon_first_complete");
		}

		obj.show_on_dungeon_first_complete = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
}
