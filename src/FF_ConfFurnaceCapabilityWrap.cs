/*
 * Exposes instances of CALTAVIA.ConfFurnaceCapability to Lua under the name
 * FF.ConfFurnaceCapability. Register hands a constructor, IsEqual and GetClassType, plus a getter
 * and setter for each listed field, to LuaScriptMgr.RegisterLib. Each callback takes the Lua state
 * pointer, reads its inputs from the Lua stack and returns how many values it pushed back. Getters
 * and setters never keep their own state: they read or write the field on the object found at
 * stack slot 1.
 */
using System;
using LuaInterface;

public class FF_ConfFurnaceCapabilityWrap
{
	/// <summary>
	/// Builds the method and field tables and registers them in one call, so Register must run
	/// before Lua code can use FF.ConfFurnaceCapability.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the Lua-visible name with the static callback that serves it; "New"
		// maps to the zero-argument constructor below.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsEqual", IsEqual),
			new LuaMethod("New", _CreateFF_ConfFurnaceCapability),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field entry pairs a getter with a setter. A field added to
		// CALTAVIA.ConfFurnaceCapability is visible from Lua only after a get_/set_ pair is
		// written and listed here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("autoSelectable", get_autoSelectable, set_autoSelectable),
			new LuaField("capability", get_capability, set_capability),
			new LuaField("currencyType", get_currencyType, set_currencyType),
			new LuaField("labelResolve", get_labelResolve, set_labelResolve),
			new LuaField("labelwarninginfo", get_labelwarninginfo, set_labelwarninginfo),
			new LuaField("luaItemIndex", get_luaItemIndex, set_luaItemIndex),
			new LuaField("name", get_name, set_name),
			new LuaField("id", get_id, set_id),
			new LuaField("indicator_quality", get_indicator_quality, set_indicator_quality),
			new LuaField("indicator_count", get_indicator_count, set_indicator_count),
			new LuaField("invisible_quality", get_invisible_quality, set_invisible_quality),
			new LuaField("warning_quality", get_warning_quality, set_warning_quality),
			new LuaField("warning_info", get_warning_info, set_warning_info),
			new LuaField("warning_title", get_warning_title, set_warning_title),
			new LuaField("isReborn", get_isReborn, set_isReborn),
			new LuaField("shopBg", get_shopBg, set_shopBg),
			new LuaField("shopName", get_shopName, set_shopName),
			new LuaField("substituteCurrencyId", get_substituteCurrencyId, set_substituteCurrencyId),
		};

		// The final argument gives System.Object as the base type passed to RegisterLib for this
		// type.
		LuaScriptMgr.RegisterLib(L, "FF.ConfFurnaceCapability", typeof(CALTAVIA.ConfFurnaceCapability), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// The attribute marks the method as a callback that native Lua code can call through a
	/// LuaCSFunction delegate, which ahead-of-time compiled Mono targets need. The same holds for
	/// every callback in this class.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_ConfFurnaceCapability(IntPtr L)
	{
		// lua_gettop returns the number of arguments Lua passed, because the callback starts with
		// only its own arguments on the stack.
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an object. FF.ConfFurnaceCapability.New() yields
		// one result, while New(5) or any other argument count takes the error branch.
		if (count == 0)
		{
			CALTAVIA.ConfFurnaceCapability obj = new CALTAVIA.ConfFurnaceCapability();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// The message names the Lua-side method so that a script error points to the call that
			// caused it.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfFurnaceCapability.New");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// classType is a static field set by its initializer, so it holds the C# type before any
		// callback runs.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_autoSelectable(IntPtr L)
	{
		// Slot 1 holds the object whose field is read. All getters and setters take their target
		// from that slot.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast: nil in slot 1 gives null, while an object of another C# type throws
		// InvalidCastException here, before the null check.
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		// A missing target is reported with the field name, so the error names which field was
		// being accessed.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "autoSelectable");

		// Pushes one value and returns 1, the count Lua takes as the number of results.
		LuaScriptMgr.Push(L, obj.autoSelectable);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_capability(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "capability");

		// The enum is pushed as its int value, so Lua sees a plain number. set_capability converts
		// that number back, so values round-trip.
		LuaScriptMgr.Push(L, (int)obj.capability);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_currencyType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "currencyType");

		// Like capability, currencyType reaches Lua as a number rather than an enum object.
		LuaScriptMgr.Push(L, (int)obj.currencyType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_labelResolve(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "labelResolve");

		LuaScriptMgr.Push(L, obj.labelResolve);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_labelwarninginfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "labelwarninginfo");

		LuaScriptMgr.Push(L, obj.labelwarninginfo);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_luaItemIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "luaItemIndex");

		LuaScriptMgr.Push(L, obj.luaItemIndex);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "name");

		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "id");

		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_indicator_quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "indicator_quality");

		LuaScriptMgr.Push(L, obj.indicator_quality);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_indicator_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "indicator_count");

		LuaScriptMgr.Push(L, obj.indicator_count);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_invisible_quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "invisible_quality");

		LuaScriptMgr.Push(L, obj.invisible_quality);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_warning_quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "warning_quality");

		LuaScriptMgr.Push(L, obj.warning_quality);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_warning_info(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "warning_info");

		LuaScriptMgr.Push(L, obj.warning_info);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_warning_title(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "warning_title");

		LuaScriptMgr.Push(L, obj.warning_title);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isReborn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "isReborn");

		LuaScriptMgr.Push(L, obj.isReborn);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_shopBg(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "shopBg");

		LuaScriptMgr.Push(L, obj.shopBg);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_shopName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "shopName");

		LuaScriptMgr.Push(L, obj.shopName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_substituteCurrencyId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "substituteCurrencyId");

		LuaScriptMgr.Push(L, obj.substituteCurrencyId);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_autoSelectable(IntPtr L)
	{
		// Setters take the target from slot 1 and the new value from slot 3. Slot 2 is never read
		// in any setter.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "autoSelectable");

		// GetBoolean reads slot 3 as a Lua boolean. The setter returns 0 because a field write
		// gives Lua no result.
		obj.autoSelectable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_capability(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "capability");

		// The Lua number is truncated toward zero to an int and then cast to the enum. For
		// example, 2.7 becomes 2. The C# enum cast accepts any int, even one with no named member.
		obj.capability = (CALTAVIA.FurnaceCapability)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_currencyType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "currencyType");

		// Same conversion as capability: 3.9 becomes EGoodsType value 3, and no check is made that
		// the value is a defined member.
		obj.currencyType = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_labelResolve(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "labelResolve");

		// The string in slot 3 replaces the field's current value. The same applies to the other
		// string setters below.
		obj.labelResolve = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_labelwarninginfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "labelwarninginfo");

		obj.labelwarninginfo = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_luaItemIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "luaItemIndex");

		// Truncation drops the fraction, so 4.99 stores 4 and -1.5 stores -1. No range check is
		// made before the cast to int.
		obj.luaItemIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "name");

		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "id");

		// id takes the same truncating int conversion as the other int fields.
		obj.id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_indicator_quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "indicator_quality");

		// The quality and count setters share this conversion, so a Lua value of 1.5 is stored as
		// 1.
		obj.indicator_quality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_indicator_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "indicator_count");

		obj.indicator_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_invisible_quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "invisible_quality");

		obj.invisible_quality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_warning_quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "warning_quality");

		obj.warning_quality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_warning_info(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "warning_info");

		obj.warning_info = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_warning_title(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "warning_title");

		obj.warning_title = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isReborn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "isReborn");

		// isReborn takes the same boolean read from slot 3 as autoSelectable.
		obj.isReborn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_shopBg(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "shopBg");

		obj.shopBg = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_shopName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "shopName");

		obj.shopName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_substituteCurrencyId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "substituteCurrencyId");

		// substituteCurrencyId is stored as a plain int, unlike currencyType, which goes through
		// the enum cast.
		obj.substituteCurrencyId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsEqual(IntPtr L)
	{
		// Exactly two arguments are required: the receiver and the object to compare with.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf reads the receiver from slot 1 and takes the Lua type name, so a
		// failure can name FF.ConfFurnaceCapability.
		CALTAVIA.ConfFurnaceCapability obj = (CALTAVIA.ConfFurnaceCapability)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfFurnaceCapability");
		// The argument in slot 2 is fetched against the C# type and then cast, so an object of
		// another type fails at this cast.
		CALTAVIA.ConfFurnaceCapability  arg0 = (CALTAVIA.ConfFurnaceCapability)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfFurnaceCapability));
		// The comparison is delegated entirely to CALTAVIA.ConfFurnaceCapability.IsEqual. Its
		// boolean result is pushed as the single return value.
		System.Boolean o = obj.IsEqual(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// GetClassType pushes this one shared Type for CALTAVIA.ConfFurnaceCapability. It matches the
	/// type given to RegisterLib.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfFurnaceCapability);
}
