/*
 * Exposes the `CALTAVIA.ConfFunctionSwitchConst` settings type to Lua as the library
 * `FF.ConfFunctionSwitchConst`, so scripts can create instances and read or write each public
 * field by name. `Register` must run against a Lua state before any script uses the library. It
 * hands `LuaScriptMgr.RegisterLib` a constructor, a type query and one getter/setter pair per
 * field. Each getter takes the target object from stack slot 1, checks it for null, pushes the
 * field's value and reports one result. Each setter takes the object from slot 1 and the new value
 * from slot 3, converts the value to the field's C# type, assigns it and reports no results.
 */
using System;
using LuaInterface;

/// <summary>
/// Static binding class with no state of its own apart from the cached `classType`; every callback
/// works only on the Lua stack it is given and on the object found there.
/// </summary>
public class FF_ConfFunctionSwitchConstWrap
{
	/// <summary>
	/// Builds the method and field tables and registers them in one call, so no getter or setter is
	/// reachable from Lua until this has run on the given state `L`.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Only two callable entries are exposed: `New` maps to the zero-argument constructor
		// wrapper and `GetClassType` returns the wrapped `System.Type`; no instance methods of the
		// target type are bound here.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfFunctionSwitchConst),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each `LuaField` ties a Lua-side key to a getter and a setter; the string must match
		// exactly what scripts index with, so a misspelled key here and a misspelled C# field name
		// in the callbacks are independent and must stay in step. Every entry has both accessors,
		// so every listed field is read-write from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("download_and_login_feecback", get_download_and_login_feecback, set_download_and_login_feecback),
			new LuaField("contact_customer_services_url", get_contact_customer_services_url, set_contact_customer_services_url),
			new LuaField("enable_bugreport", get_enable_bugreport, set_enable_bugreport),
			new LuaField("enable_announcement", get_enable_announcement, set_enable_announcement),
			new LuaField("charge_tip_url", get_charge_tip_url, set_charge_tip_url),
			new LuaField("gift_code_get_url", get_gift_code_get_url, set_gift_code_get_url),
			new LuaField("maintown_facebook_url", get_maintown_facebook_url, set_maintown_facebook_url),
			new LuaField("jump_seconds", get_jump_seconds, set_jump_seconds),
			new LuaField("jump_to_appstore_url", get_jump_to_appstore_url, set_jump_to_appstore_url),
			new LuaField("jump_to_googleplay_url", get_jump_to_googleplay_url, set_jump_to_googleplay_url),
			new LuaField("market_name", get_market_name, set_market_name),
			new LuaField("package_name", get_package_name, set_package_name),
			new LuaField("show_charge_money_with_another_money", get_show_charge_money_with_another_money, set_show_charge_money_with_another_money),
			new LuaField("charge_money_with_another_money_ratio", get_charge_money_with_another_money_ratio, set_charge_money_with_another_money_ratio),
			new LuaField("check_outside_achievement_got", get_check_outside_achievement_got, set_check_outside_achievement_got),
			new LuaField("time_extra_detail", get_time_extra_detail, set_time_extra_detail),
			new LuaField("show_announcement_only_logined", get_show_announcement_only_logined, set_show_announcement_only_logined),
			new LuaField("show_setting_specail_page", get_show_setting_specail_page, set_show_setting_specail_page),
			new LuaField("flmobile_question_url", get_flmobile_question_url, set_flmobile_question_url),
			new LuaField("flmobile_guide_url", get_flmobile_guide_url, set_flmobile_guide_url),
			new LuaField("flomobile_notice_url", get_flomobile_notice_url, set_flomobile_notice_url),
			new LuaField("disable_unifiedicon_vip", get_disable_unifiedicon_vip, set_disable_unifiedicon_vip),
			new LuaField("shield_randomname", get_shield_randomname, set_shield_randomname),
			new LuaField("small_pkg_use_movie", get_small_pkg_use_movie, set_small_pkg_use_movie),
			new LuaField("small_pkg_use_movie_names", get_small_pkg_use_movie_names, set_small_pkg_use_movie_names),
			new LuaField("disable_troop_hero_icon_jump", get_disable_troop_hero_icon_jump, set_disable_troop_hero_icon_jump),
			new LuaField("disable_dlg_player_info_private_chat", get_disable_dlg_player_info_private_chat, set_disable_dlg_player_info_private_chat),
			new LuaField("show_thirdparty_charge_interface_ios", get_show_thirdparty_charge_interface_ios, set_show_thirdparty_charge_interface_ios),
			new LuaField("show_thirdparty_charge_interface_android", get_show_thirdparty_charge_interface_android, set_show_thirdparty_charge_interface_android),
			new LuaField("show_thirdpart_charge_interface_rolelevel", get_show_thirdpart_charge_interface_rolelevel, set_show_thirdpart_charge_interface_rolelevel),
			new LuaField("show_dailygift", get_show_dailygift, set_show_dailygift),
			new LuaField("show_logingift", get_show_logingift, set_show_logingift),
		};

		// `typeof(object)` is passed as the base type, so the library is registered with no
		// wrapped parent class; the Lua name "FF.ConfFunctionSwitchConst" is what scripts use to
		// reach the table.
		LuaScriptMgr.RegisterLib(L, "FF.ConfFunctionSwitchConst", typeof(CALTAVIA.ConfFunctionSwitchConst), methods, fields, typeof(object));
	}

	/// <summary>
	/// The `MonoPInvokeCallback` attribute marks each static method as a native-callable Lua C
	/// function; every callback in this class carries it and uses the standard signature of taking
	/// the state and returning the count of pushed results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfFunctionSwitchConst(IntPtr L)
	{
		// `lua_gettop` gives the number of values on the stack at entry, which here equals the
		// number of arguments Lua passed to `New`.
		int count = LuaDLL.lua_gettop(L);

		// Only the no-argument form is accepted: calling `New()` builds a default instance, while
		// `New(x)` with any argument at all takes the error branch.
		if (count == 0)
		{
			// The fresh instance holds whatever defaults the target type's parameterless
			// constructor sets; nothing is copied from Lua.
			CALTAVIA.ConfFunctionSwitchConst __cl_gen_ret = new CALTAVIA.ConfFunctionSwitchConst();
			// `PushObject` places the managed instance on the Lua stack as a userdata so the
			// getters and setters below can later find it again through `GetLuaObject` at slot 1.
			LuaScriptMgr.PushObject(L, __cl_gen_ret);
			// Returning 1 tells Lua that exactly one value, the new object, is the call's result.
			return 1;
		}
		else
		{
			// `luaL_error` raises a Lua error with this message naming the library method, so a
			// script calling `New` with arguments sees which binding rejected it.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfFunctionSwitchConst.New");
			// The return of 0 declares no results for the case where control comes back from the
			// error call.
			return 0;
		}
	}

	/// <summary>
	/// Lets scripts obtain the `System.Type` of the wrapped class, for example to pass it to other
	/// bindings that take a type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached static `classType` rather than calling `typeof` again; both refer to
		// the same type object.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `download_and_login_feecback`; the setter further down reads a
	/// boolean into it, so scripts see true or false.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_download_and_login_feecback(IntPtr L)
	{
		// Slot 1 holds the object being indexed; a getter is expected to be invoked with the
		// instance as its first stack value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        // A plain cast: if slot 1 held no object the cast yields null, and if it held an object of
        // another type the cast throws `InvalidCastException` before the null check is reached.
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		// On a null target the field name is handed to `NilTargetError`, so the Lua-side error
		// names the key the script tried to read.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "download_and_login_feecback");

		// `Push` picks its Lua representation from the C# type of the argument, so a bool becomes
		// a Lua boolean and a string becomes a Lua string or nil.
		LuaScriptMgr.Push(L, obj.download_and_login_feecback);
		// One value, the field's current content, is returned to Lua.
		return 1;
	}

	/// <summary>
	/// Getter for the string `contact_customer_services_url`; the pushed value is whatever was last
	/// assigned, including null if the field was never set.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_contact_customer_services_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "contact_customer_services_url");

		LuaScriptMgr.Push(L, obj.contact_customer_services_url);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `enable_bugreport`, built on the same fetch, cast, null-check and
	/// push steps as every other getter here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable_bugreport(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "enable_bugreport");

		LuaScriptMgr.Push(L, obj.enable_bugreport);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `enable_announcement`; reads the live field each call, so changes
	/// made through the setter are visible at once.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable_announcement(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "enable_announcement");

		LuaScriptMgr.Push(L, obj.enable_announcement);
		return 1;
	}

	/// <summary>
	/// Getter for the string `charge_tip_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_charge_tip_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "charge_tip_url");

		LuaScriptMgr.Push(L, obj.charge_tip_url);
		return 1;
	}

	/// <summary>
	/// Getter for the string `gift_code_get_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gift_code_get_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "gift_code_get_url");

		LuaScriptMgr.Push(L, obj.gift_code_get_url);
		return 1;
	}

	/// <summary>
	/// Getter for the string `maintown_facebook_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maintown_facebook_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "maintown_facebook_url");

		LuaScriptMgr.Push(L, obj.maintown_facebook_url);
		return 1;
	}

	/// <summary>
	/// Getter for `jump_seconds`, an integer field; Lua receives it as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_jump_seconds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "jump_seconds");

		// The int is pushed as a Lua number, so a value such as 5 reaches the script as 5 with no
		// fractional part.
		LuaScriptMgr.Push(L, obj.jump_seconds);
		return 1;
	}

	/// <summary>
	/// Getter for the string `jump_to_appstore_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_jump_to_appstore_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "jump_to_appstore_url");

		LuaScriptMgr.Push(L, obj.jump_to_appstore_url);
		return 1;
	}

	/// <summary>
	/// Getter for the string `jump_to_googleplay_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_jump_to_googleplay_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "jump_to_googleplay_url");

		LuaScriptMgr.Push(L, obj.jump_to_googleplay_url);
		return 1;
	}

	/// <summary>
	/// Getter for the string `market_name`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_market_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "market_name");

		LuaScriptMgr.Push(L, obj.market_name);
		return 1;
	}

	/// <summary>
	/// Getter for the string `package_name`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_package_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "package_name");

		LuaScriptMgr.Push(L, obj.package_name);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `show_charge_money_with_another_money`, which pairs with the ratio
	/// field below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_show_charge_money_with_another_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_charge_money_with_another_money");

		LuaScriptMgr.Push(L, obj.show_charge_money_with_another_money);
		return 1;
	}

	/// <summary>
	/// Getter for the float `charge_money_with_another_money_ratio`; the float widens to a Lua
	/// number, so a ratio stored from 0.1 comes back as the nearest float value, not exactly 0.1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_charge_money_with_another_money_ratio(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "charge_money_with_another_money_ratio");

		LuaScriptMgr.Push(L, obj.charge_money_with_another_money_ratio);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `check_outside_achievement_got`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_check_outside_achievement_got(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "check_outside_achievement_got");

		LuaScriptMgr.Push(L, obj.check_outside_achievement_got);
		return 1;
	}

	/// <summary>
	/// Getter for `time_extra_detail`, a string field judging by its setter's use of `GetString`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_time_extra_detail(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "time_extra_detail");

		LuaScriptMgr.Push(L, obj.time_extra_detail);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `show_announcement_only_logined`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_show_announcement_only_logined(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_announcement_only_logined");

		LuaScriptMgr.Push(L, obj.show_announcement_only_logined);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `show_setting_specail_page`; the key keeps this exact spelling on
	/// both the Lua and C# sides.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_show_setting_specail_page(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_setting_specail_page");

		LuaScriptMgr.Push(L, obj.show_setting_specail_page);
		return 1;
	}

	/// <summary>
	/// Getter for the string `flmobile_question_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flmobile_question_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "flmobile_question_url");

		LuaScriptMgr.Push(L, obj.flmobile_question_url);
		return 1;
	}

	/// <summary>
	/// Getter for the string `flmobile_guide_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flmobile_guide_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "flmobile_guide_url");

		LuaScriptMgr.Push(L, obj.flmobile_guide_url);
		return 1;
	}

	/// <summary>
	/// Getter for the string `flomobile_notice_url`; its spelling differs from the two `flmobile`
	/// keys above, and scripts must use it as written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flomobile_notice_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "flomobile_notice_url");

		LuaScriptMgr.Push(L, obj.flomobile_notice_url);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `disable_unifiedicon_vip`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_disable_unifiedicon_vip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "disable_unifiedicon_vip");

		LuaScriptMgr.Push(L, obj.disable_unifiedicon_vip);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `shield_randomname`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shield_randomname(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "shield_randomname");

		LuaScriptMgr.Push(L, obj.shield_randomname);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `small_pkg_use_movie`, which pairs with the name list below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_small_pkg_use_movie(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "small_pkg_use_movie");

		LuaScriptMgr.Push(L, obj.small_pkg_use_movie);
		return 1;
	}

	/// <summary>
	/// Getter for the string array `small_pkg_use_movie_names`, the only array-valued field in this
	/// binding.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_small_pkg_use_movie_names(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "small_pkg_use_movie_names");

		// Unlike the other getters this calls `PushArray`, which hands the C# array to Lua in the
		// array form `LuaScriptMgr` uses rather than as a scalar.
		LuaScriptMgr.PushArray(L, obj.small_pkg_use_movie_names);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `disable_troop_hero_icon_jump`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_disable_troop_hero_icon_jump(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "disable_troop_hero_icon_jump");

		LuaScriptMgr.Push(L, obj.disable_troop_hero_icon_jump);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `disable_dlg_player_info_private_chat`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_disable_dlg_player_info_private_chat(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "disable_dlg_player_info_private_chat");

		LuaScriptMgr.Push(L, obj.disable_dlg_player_info_private_chat);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `show_thirdparty_charge_interface_ios`; the Android flag below is a
	/// separate field, so scripts read each platform's switch on its own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_show_thirdparty_charge_interface_ios(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_thirdparty_charge_interface_ios");

		LuaScriptMgr.Push(L, obj.show_thirdparty_charge_interface_ios);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `show_thirdparty_charge_interface_android`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_show_thirdparty_charge_interface_android(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_thirdparty_charge_interface_android");

		LuaScriptMgr.Push(L, obj.show_thirdparty_charge_interface_android);
		return 1;
	}

	/// <summary>
	/// Getter for `show_thirdpart_charge_interface_rolelevel`, an integer field despite the `show_`
	/// prefix; note the key spells "thirdpart" without the "y".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_show_thirdpart_charge_interface_rolelevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_thirdpart_charge_interface_rolelevel");

		LuaScriptMgr.Push(L, obj.show_thirdpart_charge_interface_rolelevel);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `show_dailygift`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_show_dailygift(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_dailygift");

		LuaScriptMgr.Push(L, obj.show_dailygift);
		return 1;
	}

	/// <summary>
	/// Getter for the boolean `show_logingift`, the last getter in the table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_show_logingift(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_logingift");

		LuaScriptMgr.Push(L, obj.show_logingift);
		return 1;
	}

	/// <summary>
	/// Setter for the boolean `download_and_login_feecback`; like every setter here it writes
	/// straight into the live object, so later getter calls on the same instance see the new value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_download_and_login_feecback(IntPtr L)
	{
		// The target object again comes from slot 1, matching how the getters locate it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "download_and_login_feecback");

		// The new value is read from slot 3, skipping slot 2; this fits Lua's assignment order of
		// object, key, value, where slot 2 would hold the field name.
		obj.download_and_login_feecback = LuaScriptMgr.GetBoolean(L, 3);
		// Returning 0 means the assignment yields no values back to Lua.
		return 0;
	}

	/// <summary>
	/// Setter for the string `contact_customer_services_url`; `GetString` converts slot 3 to a C#
	/// string before assignment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_contact_customer_services_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "contact_customer_services_url");

		obj.contact_customer_services_url = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `enable_bugreport`, read through `GetBoolean`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enable_bugreport(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "enable_bugreport");

		obj.enable_bugreport = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `enable_announcement`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enable_announcement(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "enable_announcement");

		obj.enable_announcement = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the string `charge_tip_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_charge_tip_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "charge_tip_url");

		obj.charge_tip_url = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the string `gift_code_get_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gift_code_get_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "gift_code_get_url");

		obj.gift_code_get_url = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the string `maintown_facebook_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maintown_facebook_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "maintown_facebook_url");

		obj.maintown_facebook_url = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the integer `jump_seconds`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_jump_seconds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "jump_seconds");

		// `GetNumber` yields a double and the C# cast to int drops the fraction toward zero, so
		// assigning 3.7 from Lua stores 3 and -3.7 stores -3.
		obj.jump_seconds = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the string `jump_to_appstore_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_jump_to_appstore_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "jump_to_appstore_url");

		obj.jump_to_appstore_url = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the string `jump_to_googleplay_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_jump_to_googleplay_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "jump_to_googleplay_url");

		obj.jump_to_googleplay_url = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the string `market_name`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_market_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "market_name");

		obj.market_name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the string `package_name`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_package_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "package_name");

		obj.package_name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `show_charge_money_with_another_money`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_show_charge_money_with_another_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_charge_money_with_another_money");

		obj.show_charge_money_with_another_money = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the float `charge_money_with_another_money_ratio`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_charge_money_with_another_money_ratio(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "charge_money_with_another_money_ratio");

		// The double from Lua is narrowed to float, so precision beyond about seven significant
		// digits is lost; 1.23456789 is stored as roughly 1.234568.
		obj.charge_money_with_another_money_ratio = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `check_outside_achievement_got`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_check_outside_achievement_got(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "check_outside_achievement_got");

		obj.check_outside_achievement_got = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for `time_extra_detail`, taking its value as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_time_extra_detail(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "time_extra_detail");

		obj.time_extra_detail = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `show_announcement_only_logined`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_show_announcement_only_logined(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_announcement_only_logined");

		obj.show_announcement_only_logined = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `show_setting_specail_page`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_show_setting_specail_page(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_setting_specail_page");

		obj.show_setting_specail_page = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the string `flmobile_question_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flmobile_question_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "flmobile_question_url");

		obj.flmobile_question_url = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the string `flmobile_guide_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flmobile_guide_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "flmobile_guide_url");

		obj.flmobile_guide_url = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the string `flomobile_notice_url`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flomobile_notice_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "flomobile_notice_url");

		obj.flomobile_notice_url = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `disable_unifiedicon_vip`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_disable_unifiedicon_vip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "disable_unifiedicon_vip");

		obj.disable_unifiedicon_vip = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `shield_randomname`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shield_randomname(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "shield_randomname");

		obj.shield_randomname = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `small_pkg_use_movie`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_small_pkg_use_movie(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "small_pkg_use_movie");

		obj.small_pkg_use_movie = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the string array `small_pkg_use_movie_names`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_small_pkg_use_movie_names(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "small_pkg_use_movie_names");

		// `GetArrayString` turns the Lua value at slot 3 into a `string[]`, and the field then
		// holds that array in place of the old one; the array-based getter above is its
		// counterpart.
		obj.small_pkg_use_movie_names = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `disable_troop_hero_icon_jump`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_disable_troop_hero_icon_jump(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "disable_troop_hero_icon_jump");

		obj.disable_troop_hero_icon_jump = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `disable_dlg_player_info_private_chat`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_disable_dlg_player_info_private_chat(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "disable_dlg_player_info_private_chat");

		obj.disable_dlg_player_info_private_chat = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `show_thirdparty_charge_interface_ios`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_show_thirdparty_charge_interface_ios(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_thirdparty_charge_interface_ios");

		obj.show_thirdparty_charge_interface_ios = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `show_thirdparty_charge_interface_android`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_show_thirdparty_charge_interface_android(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_thirdparty_charge_interface_android");

		obj.show_thirdparty_charge_interface_android = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the integer `show_thirdpart_charge_interface_rolelevel`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_show_thirdpart_charge_interface_rolelevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_thirdpart_charge_interface_rolelevel");

		// As with `jump_seconds`, the double is cast to int, so a level given as 10.9 is stored as
		// 10.
		obj.show_thirdpart_charge_interface_rolelevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `show_dailygift`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_show_dailygift(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_dailygift");

		obj.show_dailygift = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the boolean `show_logingift`, the last setter in the field table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_show_logingift(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfFunctionSwitchConst obj = (CALTAVIA.ConfFunctionSwitchConst)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "show_logingift");

		obj.show_logingift = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

    /// <summary>
    /// Cached type of the wrapped class, read by `GetClassType`; being a static field initializer,
    /// it is set before any static member of this class is first used.
    /// </summary>
    static System.Type classType = typeof(CALTAVIA.ConfFunctionSwitchConst);
}
