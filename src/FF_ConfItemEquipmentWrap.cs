/*
 * Exposes CALTAVIA.ConfItemEquipment to Lua scripts as the library FF.ConfItemEquipment. Register
 * builds a table of callable methods and a table of field accessors, each pairing a Lua-visible
 * name with a static callback. It hands both tables to LuaScriptMgr.RegisterLib together with the
 * wrapped type and its base type CALTAVIA.ConfItem. Each callback reads its arguments off the Lua
 * stack L, works on the C# object found at index 1, pushes any result back and returns how many
 * values it pushed. Getters return 1 and setters return 0, so a field read yields one value and a
 * write yields none.
 */
using System;
using LuaInterface;

public class FF_ConfItemEquipmentWrap
{
	/// <summary>
	/// The strings in these arrays are the names scripts use. They are separate from the C# member
	/// names, so changing one does not change the other.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Methods callable from Lua: New takes no arguments, and GetClassType returns the wrapped
		// System.Type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetRealNameWithColor", GetRealNameWithColor),
			new LuaMethod("New", _CreateFF_ConfItemEquipment),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter. NameWithColorAfterStarLifting passes null as
		// its setter, so Lua can read it but has no callback for writing it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("equip_position", get_equip_position, set_equip_position),
			new LuaField("qualification", get_qualification, set_qualification),
			new LuaField("basic_attr", get_basic_attr, set_basic_attr),
			new LuaField("strengthen_attr_val", get_strengthen_attr_val, set_strengthen_attr_val),
			new LuaField("refine_max_level", get_refine_max_level, set_refine_max_level),
			new LuaField("suit_id", get_suit_id, set_suit_id),
			new LuaField("refine_attrs", get_refine_attrs, set_refine_attrs),
			new LuaField("refine_attrs_extra", get_refine_attrs_extra, set_refine_attrs_extra),
			new LuaField("star_up_icon_path", get_star_up_icon_path, set_star_up_icon_path),
			new LuaField("star_up_name", get_star_up_name, set_star_up_name),
			new LuaField("star_up_max_star", get_star_up_max_star, set_star_up_max_star),
			new LuaField("star_attribute_lifting_infoes", get_star_attribute_lifting_infoes, set_star_attribute_lifting_infoes),
			new LuaField("alchemys", get_alchemys, set_alchemys),
			new LuaField("NameWithColorAfterStarLifting", get_NameWithColorAfterStarLifting, null),
		};

		// The last argument passes CALTAVIA.ConfItem as the base type, and the Type argument ties
		// the library name to the wrapped class.
		LuaScriptMgr.RegisterLib(L, "FF.ConfItemEquipment", typeof(CALTAVIA.ConfItemEquipment), regs, fields, typeof(CALTAVIA.ConfItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItemEquipment(IntPtr L)
	{
		// lua_gettop gives the number of arguments passed. FF.ConfItemEquipment.New() pushes a
		// fresh object and returns 1, while New(x) with any argument raises a Lua error naming the
		// method.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfItemEquipment obj = new CALTAVIA.ConfItemEquipment();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItemEquipment.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the static classType, typeof(CALTAVIA.ConfItemEquipment), as the one result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every getter follows one pattern. The object at stack index 1 is cast to ConfItemEquipment;
	/// a null passes the cast, and a different type throws InvalidCastException. A null target goes
	/// to NilTargetError with the field name, and then the value is pushed as one result. Here the
	/// enum is pushed as its int value, so Lua sees a plain number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_equip_position(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "equip_position");
		LuaScriptMgr.Push(L, (int)target.equip_position);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_qualification(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "qualification");
		LuaScriptMgr.Push(L, target.qualification);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_basic_attr(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "basic_attr");
		// basic_attr is pushed with PushObject as a C# object reference, not as a number or
		// string.
		LuaScriptMgr.PushObject(L, target.basic_attr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_strengthen_attr_val(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "strengthen_attr_val");
		LuaScriptMgr.Push(L, target.strengthen_attr_val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_refine_max_level(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "refine_max_level");
		LuaScriptMgr.Push(L, target.refine_max_level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_suit_id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "suit_id");
		LuaScriptMgr.Push(L, target.suit_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_refine_attrs(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "refine_attrs");
		// Array fields go out through PushArray. The matching setters read them back with
		// GetArrayObject or GetArrayNumber.
		LuaScriptMgr.PushArray(L, target.refine_attrs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_refine_attrs_extra(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "refine_attrs_extra");
		LuaScriptMgr.PushArray(L, target.refine_attrs_extra);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_star_up_icon_path(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "star_up_icon_path");
		LuaScriptMgr.Push(L, target.star_up_icon_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_star_up_name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "star_up_name");
		LuaScriptMgr.Push(L, target.star_up_name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_star_up_max_star(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "star_up_max_star");
		LuaScriptMgr.Push(L, target.star_up_max_star);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_star_attribute_lifting_infoes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "star_attribute_lifting_infoes");
		LuaScriptMgr.PushArray(L, target.star_attribute_lifting_infoes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_alchemys(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "alchemys");
		LuaScriptMgr.PushArray(L, target.alchemys);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameWithColorAfterStarLifting(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "NameWithColorAfterStarLifting");
		// Pushes the value of NameWithColorAfterStarLifting read from the target. No setter is
		// registered for it.
		LuaScriptMgr.Push(L, target.NameWithColorAfterStarLifting);
		return 1;
	}

	/// <summary>
	/// Every setter reads the new value from stack index 3 and does not read index 2. Here the
	/// number is cut to int before the enum cast, so 2.9 stores position 2. C# does not check that
	/// the int names a defined EquipPosition member, so any int is stored as it is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_equip_position(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "equip_position");
		target.equip_position = (CALTAVIA.ConfItemEquipment.EquipPosition)(int)LuaScriptMgr.GetNumber(L, 3);
		// Returns 0 because an assignment gives Lua no result.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_qualification(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "qualification");
		// The int cast drops any fraction, so assigning 4.5 from Lua stores 4. The same holds for
		// the other int fields below.
		target.qualification = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_basic_attr(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "basic_attr");
		// GetNetObject receives ConfCommonAttrSetPack as the expected type, and its result is then
		// cast to that type.
		target.basic_attr = (CALTAVIA.ConfCommonAttrSetPack)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfCommonAttrSetPack));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_strengthen_attr_val(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "strengthen_attr_val");
		target.strengthen_attr_val = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_refine_max_level(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "refine_max_level");
		target.refine_max_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_suit_id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "suit_id");
		target.suit_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_refine_attrs(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "refine_attrs");
		// Replaces the whole refine_attrs array with one built from the Lua value at index 3.
		// Elements are not merged into the previous array.
		target.refine_attrs = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfItemEquipment.RefineAttrPack>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_refine_attrs_extra(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "refine_attrs_extra");
		target.refine_attrs_extra = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfItemEquipment.RefineExtraAttrPack>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_star_up_icon_path(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "star_up_icon_path");
		// Strings come through GetString at index 3 and replace the stored reference.
		target.star_up_icon_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_star_up_name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "star_up_name");
		target.star_up_name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_star_up_max_star(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "star_up_max_star");
		target.star_up_max_star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_star_attribute_lifting_infoes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "star_attribute_lifting_infoes");
		target.star_attribute_lifting_infoes = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfItemEquipment.StarAttributeLiftInfo>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_alchemys(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemEquipment target = (CALTAVIA.ConfItemEquipment)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "alchemys");
		// alchemys holds ints, so it uses GetArrayNumber<int> rather than the GetArrayObject used
		// for the pack arrays.
		target.alchemys = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRealNameWithColor(IntPtr L)
	{
		// Checks for three stack values: the object itself at index 1 and two numbers at indexes 2
		// and 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Self is fetched with GetNetObjectSelf and the library name, unlike the field accessors,
		// which use GetLuaObject.
		CALTAVIA.ConfItemEquipment obj = (CALTAVIA.ConfItemEquipment)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfItemEquipment");
		// Both numbers are cut to int before the call, so 5.8 is passed as 5.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string o = obj.GetRealNameWithColor(arg0, arg1);
		// The string built by the C# method is pushed as the single return value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Read by GetClassType and set once when the class is initialized.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfItemEquipment);
}
