/*
 * Exposes the GUIShopNew window to Lua under the name FF.Game.GUIShopNew. Register builds a method
 * table and a field table, then hands both to LuaScriptMgr.RegisterLib with GUIWindow as the base
 * type. Every entry points at a static callback here. Each callback reads its arguments off the
 * Lua stack, calls into or reads from the GUIShopNew instance, pushes any result and returns how
 * many values it pushed. Field getters take the object from stack slot 1, and setters take the
 * object from slot 1 and the new value from slot 3, following Lua's (object, key, value) order for
 * field assignment. Lua cannot construct the window; it only receives instances that C# pushes.
 */
using System;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using LuaInterface;
using UnityEngine;

/// <summary>
/// All members are static, and the only state kept between calls is the cached classType at the end
/// of the class.
/// </summary>
public class FF_Game_GUIShopNewWrap
{
	/// <summary>
	/// Registers the class on the Lua state L; scripts can use the names listed below only after
	/// this has run on that state.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// These are the method names as seen from Lua. "New" maps to a callback that always raises
		// an error, and "__eq" gives Lua's == a comparison by Unity object identity.
		LuaMethod[] array = new LuaMethod[]
		{
			new LuaMethod("GetButton", new LuaCSFunction(FF_Game_GUIShopNewWrap.GetButton)),
			new LuaMethod("DoTutorialStep", new LuaCSFunction(FF_Game_GUIShopNewWrap.DoTutorialStep)),
			new LuaMethod("New", new LuaCSFunction(FF_Game_GUIShopNewWrap._CreateFF_Game_GUIShopNew)),
			new LuaMethod("GetClassType", new LuaCSFunction(FF_Game_GUIShopNewWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(FF_Game_GUIShopNewWrap.Lua_Eq))
		};
		// Each field pairs a getter with a setter, and the Lua name matches the GUIShopNew member
		// it reads or writes. The array-typed members (tabs and the three extra_cost_ entries) use
		// the array push and read helpers instead of the single-object ones.
		LuaField[] array2 = new LuaField[]
		{
			new LuaField("list", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_list), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_list)),
			new LuaField("time_label", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_time_label), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_time_label)),
			new LuaField("refresh_nev", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_refresh_nev), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_refresh_nev)),
			new LuaField("refresh_btn", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_refresh_btn), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_refresh_btn)),
			new LuaField("upgrade_btn", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_upgrade_btn), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_upgrade_btn)),
			new LuaField("upgrade_btn_hint", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_upgrade_btn_hint), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_upgrade_btn_hint)),
			new LuaField("tabs", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_tabs), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_tabs)),
			new LuaField("refresh_desc", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_refresh_desc), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_refresh_desc)),
			new LuaField("icon_hero", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_icon_hero), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_icon_hero)),
			new LuaField("extra_cost_name", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_extra_cost_name), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_extra_cost_name)),
			new LuaField("extra_cost_icon", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_extra_cost_icon), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_extra_cost_icon)),
			new LuaField("extra_cost_has_count", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_extra_cost_has_count), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_extra_cost_has_count)),
			new LuaField("remain_refresh_count", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_remain_refresh_count), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_remain_refresh_count)),
			new LuaField("cost_item_icon", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_cost_item_icon), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_cost_item_icon)),
			new LuaField("owned_cost_item_icon", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_owned_cost_item_icon), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_owned_cost_item_icon)),
			new LuaField("tutorialArea1", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_tutorialArea1), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_tutorialArea1)),
			new LuaField("tutorialArea2", new LuaCSFunction(FF_Game_GUIShopNewWrap.get_tutorialArea2), new LuaCSFunction(FF_Game_GUIShopNewWrap.set_tutorialArea2))
		};
		// The string is the exact class name Lua scripts use. It is repeated in the error text of
		// the constructor and in the self lookups of GetButton and DoTutorialStep.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIShopNew", typeof(GUIShopNew), array, array2, typeof(GUIWindow));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_Game_GUIShopNew(IntPtr L)
	{
		// Any call to FF.Game.GUIShopNew.New from Lua ends in a Lua error with this message.
		LuaDLL.luaL_error(L, "FF.Game.GUIShopNew class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached System.Type of GUIShopNew as the single return value.
		LuaScriptMgr.Push(L, FF_Game_GUIShopNewWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_list(IntPtr L)
	{
		// Slot 1 holds the object the field is read from. The cast throws InvalidCastException if
		// that object is non-null but of another type.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        // A null target is reported with the field name in the message. Every getter and setter
        // below follows this same three-step pattern: fetch the object, check it, then read or
        // write one member.
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "list");
		// Returning 1 tells Lua that one value, the pushed field, is the result.
		LuaScriptMgr.Push(L, gUIShopNew.list);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_time_label(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "time_label");
		LuaScriptMgr.Push(L, gUIShopNew.time_label);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_refresh_nev(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "refresh_nev");
		LuaScriptMgr.Push(L, gUIShopNew.refresh_nev);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_refresh_btn(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "refresh_btn");
		LuaScriptMgr.Push(L, gUIShopNew.refresh_btn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_upgrade_btn(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "upgrade_btn");
		LuaScriptMgr.Push(L, gUIShopNew.upgrade_btn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_upgrade_btn_hint(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "upgrade_btn_hint");
		LuaScriptMgr.Push(L, gUIShopNew.upgrade_btn_hint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tabs(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "tabs");
		// tabs is an array, so PushArray is used instead of Push. The same applies to
		// extra_cost_name, extra_cost_icon and extra_cost_has_count.
		LuaScriptMgr.PushArray(L, gUIShopNew.tabs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_refresh_desc(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "refresh_desc");
		LuaScriptMgr.Push(L, gUIShopNew.refresh_desc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_icon_hero(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "icon_hero");
		LuaScriptMgr.Push(L, gUIShopNew.icon_hero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_extra_cost_name(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "extra_cost_name");
		// extra_cost_name is an array of UILabel, as its setter shows, so Lua receives the array
		// rather than a single label.
		LuaScriptMgr.PushArray(L, gUIShopNew.extra_cost_name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_extra_cost_icon(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "extra_cost_icon");
		LuaScriptMgr.PushArray(L, gUIShopNew.extra_cost_icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_extra_cost_has_count(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "extra_cost_has_count");
		LuaScriptMgr.PushArray(L, gUIShopNew.extra_cost_has_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_remain_refresh_count(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "remain_refresh_count");
		// remain_refresh_count holds a UILabel component, as its setter shows, so Lua receives the
		// label itself and not a numeric count.
		LuaScriptMgr.Push(L, gUIShopNew.remain_refresh_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cost_item_icon(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "cost_item_icon");
		LuaScriptMgr.Push(L, gUIShopNew.cost_item_icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_owned_cost_item_icon(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "owned_cost_item_icon");
		LuaScriptMgr.Push(L, gUIShopNew.owned_cost_item_icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tutorialArea1(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "tutorialArea1");
		LuaScriptMgr.Push(L, gUIShopNew.tutorialArea1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tutorialArea2(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "tutorialArea2");
		LuaScriptMgr.Push(L, gUIShopNew.tutorialArea2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_list(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "list");
		// Slot 3 is the assigned value, after the object in slot 1 and the field name in slot 2.
		// GetUnityObject is given UIList as the expected type, and its result is cast to that
		// type.
		gUIShopNew.list = (UIList)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIList));
		// An assignment produces no Lua results, so every setter returns 0.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_time_label(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "time_label");
		// time_label must be a GUICountdownLabel component, not a plain label.
		gUIShopNew.time_label = (GUICountdownLabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(GUICountdownLabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_refresh_nev(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "refresh_nev");
		// refresh_nev is stored as a Transform, so Lua must pass the Transform component.
		gUIShopNew.refresh_nev = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_refresh_btn(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "refresh_btn");
        // refresh_btn and upgrade_btn are Collider components, so Lua must assign a Collider, not
        // the GameObject that holds it.
        gUIShopNew.refresh_btn = (Collider)LuaScriptMgr.GetUnityObject(L, 3, typeof(Collider));
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_upgrade_btn(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "upgrade_btn");
        gUIShopNew.upgrade_btn = (Collider)LuaScriptMgr.GetUnityObject(L, 3, typeof(Collider));
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_upgrade_btn_hint(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "upgrade_btn_hint");
		// upgrade_btn_hint, tutorialArea1 and tutorialArea2 take whole GameObjects rather than
		// components.
		gUIShopNew.upgrade_btn_hint = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tabs(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "tabs");
		// GetArrayObject builds a GUIShopTabButton[] from the value in slot 3. The field then
		// refers to that returned array, replacing the previous one as a whole.
		gUIShopNew.tabs = LuaScriptMgr.GetArrayObject<GUIShopTabButton>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_refresh_desc(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "refresh_desc");
        gUIShopNew.refresh_desc = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_icon_hero(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "icon_hero");
        // icon_hero is typed as UITexture, so a sprite component will not fit this field.
        gUIShopNew.icon_hero = (UITexture)LuaScriptMgr.GetUnityObject(L, 3, typeof(UITexture));
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_extra_cost_name(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "extra_cost_name");
        gUIShopNew.extra_cost_name = LuaScriptMgr.GetArrayObject<UILabel>(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_extra_cost_icon(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "extra_cost_icon");
        gUIShopNew.extra_cost_icon = LuaScriptMgr.GetArrayObject<UISprite>(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_extra_cost_has_count(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "extra_cost_has_count");
        // extra_cost_has_count uses UILabel elements, the same element type as extra_cost_name.
        // extra_cost_icon uses UISprite instead.
        gUIShopNew.extra_cost_has_count = LuaScriptMgr.GetArrayObject<UILabel>(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_remain_refresh_count(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "remain_refresh_count");
        gUIShopNew.remain_refresh_count = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cost_item_icon(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "cost_item_icon");
        // cost_item_icon and owned_cost_item_icon are both UIUnifiedIcon components.
        gUIShopNew.cost_item_icon = (UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIUnifiedIcon));
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_owned_cost_item_icon(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "owned_cost_item_icon");
        gUIShopNew.owned_cost_item_icon = (UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIUnifiedIcon));
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tutorialArea1(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "tutorialArea1");
		gUIShopNew.tutorialArea1 = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tutorialArea2(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GUIShopNew gUIShopNew = (GUIShopNew)luaObject;
        if (gUIShopNew == null) LuaScriptMgr.NilTargetError(L, "tutorialArea2");
		gUIShopNew.tutorialArea2 = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetButton(IntPtr L)
	{
        // Expects exactly three values: self, an alias string and a number. A Lua call such as
        // win:GetButton("alias", 1) supplies all three because of the colon syntax.
        LuaScriptMgr.CheckArgsCount(L, 3);
		// The receiver comes from slot 1 as a Unity object, checked against the registered class
		// name.
		GUIShopNew gUIShopNew = (GUIShopNew)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIShopNew");
		string buttonAlias = LuaScriptMgr.GetLuaString(L, 2);
		// Lua numbers arrive as doubles and the cast truncates toward zero, so 2.9 becomes 2 and
		// -1.5 becomes -1.
		int param = (int)LuaScriptMgr.GetNumber(L, 3);
		GameObject button = gUIShopNew.GetButton(buttonAlias, param);
		// Pushes whatever GameObject the window returns for that alias and parameter, as one
		// result.
		LuaScriptMgr.Push(L, button);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DoTutorialStep(IntPtr L)
	{
        // Takes the same three arguments as GetButton, but nothing is pushed, so the call returns
        // no results.
        LuaScriptMgr.CheckArgsCount(L, 3);
		GUIShopNew gUIShopNew = (GUIShopNew)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIShopNew");
		string buttonAlias = LuaScriptMgr.GetLuaString(L, 2);
		int param = (int)LuaScriptMgr.GetNumber(L, 3);
		gUIShopNew.DoTutorialStep(buttonAlias, param);
		return 0;
	}
    
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
        LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns any value that is not a UnityEngine.Object into null, so two such
		// values compare as equal.
		UnityEngine.Object x = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object y = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object's overloaded == is used, so a destroyed object compares equal to
		// null.
		LuaScriptMgr.Push(L, x == y);
		return 1;
	}

	/// <summary>
	/// This is the type handed to Lua by GetClassType. As a static initializer, it is set before
	/// any callback can read it.
	/// </summary>
	private static Type classType = typeof(GUIShopNew);
}
