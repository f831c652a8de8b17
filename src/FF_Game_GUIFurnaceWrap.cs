/*
 * Exposes CALTAVIA.Game.GUIFurnace to Lua under the name FF.Game.GUIFurnace. Register builds a
 * table of callable methods and a table of field accessors, then passes both, with the bound type
 * and its base window type, to LuaScriptMgr.RegisterLib; it has to run on a Lua state before
 * scripts use that name. Each callback follows the Lua C function convention: it reads any inputs
 * from the stack of state L, calls into a furnace instance or its static helpers, pushes results
 * and returns how many it pushed. The accessors keep no state of their own; the only shared state
 * is the cached class Type.
 */
using System;
using LuaInterface;

public class FF_Game_GUIFurnaceWrap
{
	/// <summary>
	/// Only the names listed in these two tables are added by this wrapper, and the C# member each
	/// name reaches is fixed by the delegate beside it, not by the string.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua-visible name with its callback; "__eq" is the Lua metamethod name
		// for ==, so comparing two furnace values in Lua goes to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetFashionRebornBonuses", GetFashionRebornBonuses),
			new LuaMethod("MergeBonuses", MergeBonuses),
			new LuaMethod("GetButton", GetButton),
			new LuaMethod("DoTutorialStep", DoTutorialStep),
			new LuaMethod("New", _CreateFF_Game_GUIFurnace),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Every one of these 18 entries supplies both a getter and a setter, so each key is
		// readable and writable from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("capabilityList", get_capabilityList, set_capabilityList),
			new LuaField("autoSelectBtn", get_autoSelectBtn, set_autoSelectBtn),
			new LuaField("resolveBtn", get_resolveBtn, set_resolveBtn),
			new LuaField("materialList", get_materialList, set_materialList),
			new LuaField("slots", get_slots, set_slots),
			new LuaField("slotForReborn", get_slotForReborn, set_slotForReborn),
			new LuaField("labelResolveBtn", get_labelResolveBtn, set_labelResolveBtn),
			new LuaField("cashTipRoot", get_cashTipRoot, set_cashTipRoot),
			new LuaField("costIcon", get_costIcon, set_costIcon),
			new LuaField("currencyRoot", get_currencyRoot, set_currencyRoot),
			new LuaField("currencyIcon", get_currencyIcon, set_currencyIcon),
			new LuaField("tutorialBg", get_tutorialBg, set_tutorialBg),
			new LuaField("gfxes", get_gfxes, set_gfxes),
			new LuaField("shopBtn", get_shopBtn, set_shopBtn),
			new LuaField("shopIcon", get_shopIcon, set_shopIcon),
			new LuaField("shopName", get_shopName, set_shopName),
			new LuaField("labelWarning", get_labelWarning, set_labelWarning),
			new LuaField("resolveCenterGfxRoot", get_resolveCenterGfxRoot, set_resolveCenterGfxRoot),
		};

		// The Lua name and the C# type differ in their namespace prefix; the last argument
		// registers GUIWindow as the base type of this library.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIFurnace", typeof(CALTAVIA.Game.GUIFurnace), regs, fields, typeof(CALTAVIA.Unity.GUIWindow));
	}

	/// <summary>
	/// Backs Lua's New, but instead of creating a window it raises a Lua error through luaL_error,
	/// so scripts have to work with a furnace object obtained elsewhere rather than build one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIFurnace(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Game.GUIFurnace class does not have a constructor function");
		// Zero results are reported if control comes back here.
		return 0;
	}

	/// <summary>
	/// Pushes the cached System.Type and reports one result; it reads no arguments, so it works
	/// whether or not an instance is passed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Each getter follows this pattern: slot 1 holds the Lua-side target, the direct cast turns it
	/// into a furnace (a value of another type throws InvalidCastException), a nil target is
	/// reported to NilTargetError with the field name for the message, then the field's current
	/// value is pushed and 1 is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_capabilityList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "capabilityList");
		LuaScriptMgr.Push(L, obj.capabilityList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_autoSelectBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "autoSelectBtn");
		LuaScriptMgr.Push(L, obj.autoSelectBtn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_resolveBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "resolveBtn");
		LuaScriptMgr.Push(L, obj.resolveBtn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_materialList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "materialList");
		LuaScriptMgr.Push(L, obj.materialList);
		return 1;
	}

	/// <summary>
	/// slots is a Transform array, so PushArray hands Lua the whole array as one value instead of
	/// pushing a single object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_slots(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "slots");
		LuaScriptMgr.PushArray(L, obj.slots);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_slotForReborn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "slotForReborn");
		LuaScriptMgr.Push(L, obj.slotForReborn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_labelResolveBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "labelResolveBtn");
		LuaScriptMgr.Push(L, obj.labelResolveBtn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cashTipRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "cashTipRoot");
		LuaScriptMgr.Push(L, obj.cashTipRoot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_costIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "costIcon");
		LuaScriptMgr.Push(L, obj.costIcon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currencyRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "currencyRoot");
		LuaScriptMgr.Push(L, obj.currencyRoot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currencyIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "currencyIcon");
		LuaScriptMgr.Push(L, obj.currencyIcon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tutorialBg(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "tutorialBg");
		LuaScriptMgr.Push(L, obj.tutorialBg);
		return 1;
	}

	/// <summary>
	/// Like slots, gfxes is an array, here of GameObjects, and goes out through PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gfxes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "gfxes");
		LuaScriptMgr.PushArray(L, obj.gfxes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shopBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "shopBtn");
		LuaScriptMgr.Push(L, obj.shopBtn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shopIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "shopIcon");
		LuaScriptMgr.Push(L, obj.shopIcon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shopName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "shopName");
		LuaScriptMgr.Push(L, obj.shopName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_labelWarning(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "labelWarning");
		LuaScriptMgr.Push(L, obj.labelWarning);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_resolveCenterGfxRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "resolveCenterGfxRoot");
		LuaScriptMgr.Push(L, obj.resolveCenterGfxRoot);
		return 1;
	}

	/// <summary>
	/// Each setter follows this pattern: the target comes from slot 1 as in the getters, the new
	/// value from slot 3 (slot 2 is not read) converted by GetUnityObject to the field's declared
	/// type, and since nothing is pushed, 0 is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_capabilityList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "capabilityList");
		obj.capabilityList = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Unity.UIListView));
		return 0;
	}

	/// <summary>
	/// Buttons in this window are stored as Colliders, so autoSelectBtn, resolveBtn and shopBtn
	/// expect a Collider component from Lua, not the GameObject that carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_autoSelectBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "autoSelectBtn");
		obj.autoSelectBtn = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Collider));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_resolveBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "resolveBtn");
		obj.resolveBtn = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Collider));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_materialList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "materialList");
		obj.materialList = (CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Unity.UIList));
		return 0;
	}

	/// <summary>
	/// Assignment replaces the field's array reference with what GetArrayObject builds from slot 3;
	/// elements are not merged with the old array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_slots(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "slots");
		obj.slots = LuaScriptMgr.GetArrayObject<UnityEngine.Transform>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_slotForReborn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "slotForReborn");
		obj.slotForReborn = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_labelResolveBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "labelResolveBtn");
		obj.labelResolveBtn = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cashTipRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "cashTipRoot");
		obj.cashTipRoot = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_costIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "costIcon");
		obj.costIcon = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.UIUnifiedIcon));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currencyRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "currencyRoot");
		obj.currencyRoot = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currencyIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "currencyIcon");
		obj.currencyIcon = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.UIUnifiedIcon));
		return 0;
	}

	/// <summary>
	/// tutorialBg and resolveCenterGfxRoot are held as GameObjects, while cashTipRoot, currencyRoot
	/// and slotForReborn are Transforms, so similar-looking root fields expect different types.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tutorialBg(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "tutorialBg");
		obj.tutorialBg = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Same replacement rule as set_slots, with a GameObject array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gfxes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "gfxes");
		obj.gfxes = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shopBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "shopBtn");
		obj.shopBtn = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Collider));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shopIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "shopIcon");
		obj.shopIcon = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.UIUnifiedIcon));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shopName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "shopName");
		obj.shopName = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_labelWarning(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "labelWarning");
		obj.labelWarning = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_resolveCenterGfxRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)o;
		if (null == obj) LuaScriptMgr.NilTargetError(L, "resolveCenterGfxRoot");
		obj.resolveCenterGfxRoot = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Static helper with no self argument: exactly one stack value, a DataHeroFashion fetched as a
	/// .NET object, is passed to GUIFurnace.GetFashionRebornBonuses, and the returned ConfBonus
	/// list is pushed as the single result. Calling it with Lua colon syntax adds a second argument
	/// and fails CheckArgsCount.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFashionRebornBonuses(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHeroFashion arg0 = (CALTAVIA.DataHeroFashion)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHeroFashion));
		System.Collections.Generic.List<CALTAVIA.ConfBonus> o = CALTAVIA.Game.GUIFurnace.GetFashionRebornBonuses(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	/// <summary>
	/// Also static and one-argument: the value at slot 1 is fetched as a .NET IList of ConfBonus,
	/// handed to GUIFurnace.MergeBonuses, and the List it returns is pushed; colon syntax would
	/// fail the count check here too.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MergeBonuses(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.IList<CALTAVIA.ConfBonus> arg0 = (System.Collections.Generic.IList<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IList<CALTAVIA.ConfBonus>));
		System.Collections.Generic.List<CALTAVIA.ConfBonus> o = CALTAVIA.Game.GUIFurnace.MergeBonuses(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	/// <summary>
	/// Instance method taking three stack values: the furnace itself at slot 1 (fetched with
	/// GetUnityObjectSelf, given the Lua class name), a string at 2 and a number at 3, so Lua calls
	/// it as furnace:GetButton(name, n). The int cast truncates toward zero, for example 2.9
	/// becomes 2 and -1.5 becomes -1; the returned GameObject is pushed as the one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetButton(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIFurnace");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.GameObject o = obj.GetButton(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same argument layout and truncation as GetButton, but the call returns nothing, so 0 results
	/// are reported.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoTutorialStep(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIFurnace obj = (CALTAVIA.Game.GUIFurnace)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIFurnace");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.DoTutorialStep(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Handles == between Lua values of this class. Each side is taken as a UnityEngine.Object via
	/// as, so a value of any other type becomes null, and the comparison then uses
	/// UnityEngine.Object's overloaded ==, under which a destroyed object compares equal to null.
	/// For example, two values that are both not Unity objects both become null and compare true.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Set once by the static initializer and read only by GetClassType; it holds the C# type, not
	/// the Lua name.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUIFurnace);
}
