/*
 * Exposes the UI icon component CALTAVIA.Game.UIUnifiedIcon to Lua under the name
 * FF.Game.UIUnifiedIcon. Register builds a table of Lua-callable methods and a table of property
 * accessors, then hands both to LuaScriptMgr.RegisterLib. Once that is done, each Lua call lands
 * in one of the static callbacks below. Each callback reads its arguments off the Lua stack by
 * position, calls the matching C# member, pushes any result and returns how many values it pushed.
 * Overloaded C# methods are reachable two ways: through a dispatcher that picks an overload at run
 * time, and through one suffixed entry per overload that skips that choice. The only state this
 * class keeps is a cached Type; everything else lives on the icon objects and in the icon type's
 * static fields.
 */
using System;
using LuaInterface;

public class FF_Game_UIUnifiedIconWrap
{
	/// <summary>
	/// Binds every callback below into the Lua state L. Scripts reach the callbacks only through
	/// the names listed in regs and fields, so a callback written here but left out of those tables
	/// cannot be called from Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua sees with the callback that runs. Show and SetCount map to
		// dispatchers that choose an overload at run time, while the suffixed names such as
		// Show__ConfHero or SetCount__Int64_Kth go straight to one overload without the
		// dispatcher's chain of tests. New maps to a callback that only raises an error,
		// GetClassType returns the C# Type, and __eq supplies the equality metamethod for icon
		// values.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ShowTip", ShowTip),
			new LuaMethod("ResetClickEvent", ResetClickEvent),
			new LuaMethod("SetActive", SetActive),
			new LuaMethod("SetDarken", SetDarken),
			new LuaMethod("SetAlpha", SetAlpha),
			new LuaMethod("AddDepthOffset", AddDepthOffset),
			new LuaMethod("SetText", SetText),
			new LuaMethod("SetTextAlpha", SetTextAlpha),
			new LuaMethod("SetTextColor", SetTextColor),
			new LuaMethod("SetTextDarken", SetTextDarken),
			new LuaMethod("SetTextEmpty", SetTextEmpty),
			new LuaMethod("SetTextActive", SetTextActive),
			new LuaMethod("SetAllTextsActive", SetAllTextsActive),
			new LuaMethod("SetAllTextsAlpha", SetAllTextsAlpha),
			new LuaMethod("SetName", SetName),
			new LuaMethod("SetCount", SetCount),
			new LuaMethod("SetDescription", SetDescription),
			new LuaMethod("SetCustomUsageText", SetCustomUsageText),
			new LuaMethod("SetSpriteFilterFlag", SetSpriteFilterFlag),
			new LuaMethod("ToggleSpriteFilterFlag", ToggleSpriteFilterFlag),
			new LuaMethod("GetSpriteDepthOffset", GetSpriteDepthOffset),
			new LuaMethod("Show", Show),
			new LuaMethod("ShowIconSprite", ShowIconSprite),
			new LuaMethod("Clear", Clear),
			new LuaMethod("LoadSpecialSprites", LoadSpecialSprites),
			new LuaMethod("IsLabelAvailable", IsLabelAvailable),
			new LuaMethod("SetCount__Int64_Kth", SetCount__Int64_Kth),
			new LuaMethod("SetCount__Int64_Int32_Kth", SetCount__Int64_Int32_Kth),
			new LuaMethod("Show__ConfCost", Show__ConfCost),
			new LuaMethod("Show__ConfBonus", Show__ConfBonus),
			new LuaMethod("Show__DataAward", Show__DataAward),
			new LuaMethod("Show__ConfCurrency", Show__ConfCurrency),
			new LuaMethod("Show__ConfItem", Show__ConfItem),
			new LuaMethod("Show__ConfHero", Show__ConfHero),
			new LuaMethod("Show__ConfEidolon", Show__ConfEidolon),
			new LuaMethod("Show__ConfItemGem", Show__ConfItemGem),
			new LuaMethod("Show__ConfItemCard", Show__ConfItemCard),
			new LuaMethod("Show__DataLuckyBoardChangeCard", Show__DataLuckyBoardChangeCard),
			new LuaMethod("Show__ConfItemMagic", Show__ConfItemMagic),
			new LuaMethod("Show__ConfItemTreasure", Show__ConfItemTreasure),
			new LuaMethod("Show__ConfItemEquipment", Show__ConfItemEquipment),
			new LuaMethod("Show__ConfItemPetFragment", Show__ConfItemPetFragment),
			new LuaMethod("Show__ConfItemHeroFragment", Show__ConfItemHeroFragment),
			new LuaMethod("Show__ConfItemTreasureFragment", Show__ConfItemTreasureFragment),
			new LuaMethod("Show__ConfItemEquipmentFragment", Show__ConfItemEquipmentFragment),
			new LuaMethod("Show__ConfItemSuperWeaponFragment", Show__ConfItemSuperWeaponFragment),
			new LuaMethod("Show__DataItem", Show__DataItem),
			new LuaMethod("Show__DataHero", Show__DataHero),
			new LuaMethod("Show__DataEidolon", Show__DataEidolon),
			new LuaMethod("Show__DataItemGem", Show__DataItemGem),
			new LuaMethod("Show__DataItemCard", Show__DataItemCard),
			new LuaMethod("Show__DataItemMagic", Show__DataItemMagic),
			new LuaMethod("Show__DataItemTreasure", Show__DataItemTreasure),
			new LuaMethod("Show__DataItemEquipment", Show__DataItemEquipment),
			new LuaMethod("Show__DataItemHeroFragment", Show__DataItemHeroFragment),
			new LuaMethod("Show__DataItemTreasureFragment", Show__DataItemTreasureFragment),
			new LuaMethod("Show__DataItemEquipmentFragment", Show__DataItemEquipmentFragment),
			new LuaMethod("Show__PlayerInfo", Show__PlayerInfo),
			new LuaMethod("Show__HeroSkillData", Show__HeroSkillData),
			new LuaMethod("Show__HeroIconViewData", Show__HeroIconViewData),
			new LuaMethod("Show__BaseChatItemData", Show__BaseChatItemData),
			new LuaMethod("Show__NPCTemplate", Show__NPCTemplate),
			new LuaMethod("Show__ConfTitle", Show__ConfTitle),
			new LuaMethod("Show__ConfGalleryItem", Show__ConfGalleryItem),
			new LuaMethod("Show__ConfDungeon", Show__ConfDungeon),
			new LuaMethod("Show__ConfSentence", Show__ConfSentence),
			new LuaMethod("Show__ConfLuckyBoardBonus", Show__ConfLuckyBoardBonus),
			new LuaMethod("Show__ConfFactionGamblingBonus", Show__ConfFactionGamblingBonus),
			new LuaMethod("Show__ConfHeroPotentialAttributeLib", Show__ConfHeroPotentialAttributeLib),
			new LuaMethod("Show__ConfFactionGamblingAwardQuality", Show__ConfFactionGamblingAwardQuality),
			new LuaMethod("Show__ConfFarmAssistant", Show__ConfFarmAssistant),
			new LuaMethod("Show__DataCharacterSkin_DataHero", Show__DataCharacterSkin_DataHero),
			new LuaMethod("Show__DataHero_NPCPresentTemplate", Show__DataHero_NPCPresentTemplate),
			new LuaMethod("Show__ConfSkill", Show__ConfSkill),
			new LuaMethod("Show__ConfPet", Show__ConfPet),
			new LuaMethod("Show__DataPetIconView", Show__DataPetIconView),
			new LuaMethod("Show__ConfHomeLandDecorationBase", Show__ConfHomeLandDecorationBase),
			new LuaMethod("Show__CustomIcon", Show__CustomIcon),
			new LuaMethod("New", _CreateFF_Game_UIUnifiedIcon),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a property name with a getter and a setter. Params, ScrollView and
		// EffectManager have a null setter, which leaves Lua no way to assign them. WidgetCode,
		// PrintShowInfo and PrintDebugInfo are static members of the icon type, so their accessors
		// ignore the indexed object, and a write through any icon changes the value for all icons.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Widget", get_Widget, set_Widget),
			new LuaField("Parameters_", get_Parameters_, set_Parameters_),
			new LuaField("LabelSlots", get_LabelSlots, set_LabelSlots),
			new LuaField("WidgetCode", get_WidgetCode, set_WidgetCode),
			new LuaField("PrintShowInfo", get_PrintShowInfo, set_PrintShowInfo),
			new LuaField("PrintDebugInfo", get_PrintDebugInfo, set_PrintDebugInfo),
			new LuaField("Params", get_Params, null),
			new LuaField("ScrollView", get_ScrollView, null),
			new LuaField("EffectManager", get_EffectManager, null),
		};

		// Registers the library under the dotted name FF.Game.UIUnifiedIcon for the C# type
		// CALTAVIA.Game.UIUnifiedIcon, with CALTAVIA.Unity.GUIView given as its base type. Every
		// method callback below passes the same dotted string to GetUnityObjectSelf, so a rename
		// has to change all of those strings together.
		LuaScriptMgr.RegisterLib(L, "FF.Game.UIUnifiedIcon", typeof(CALTAVIA.Game.UIUnifiedIcon), regs, fields, typeof(CALTAVIA.Unity.GUIView));
	}

	/// <summary>
	/// Bound to New. It raises a Lua error instead of building an icon, so a script cannot create
	/// an icon from this table and has to work with icon objects that already exist on the C# side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_UIUnifiedIcon(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Game.UIUnifiedIcon class does not have a constructor function");
		// luaL_error raises a Lua error rather than returning normally. This return is there only
		// so that every C# path yields a result count.
		return 0;
	}

	/// <summary>
	/// Holds the Type that GetClassType hands back. It is the same Type that Register passes to
	/// RegisterLib, so the two always agree.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.UIUnifiedIcon);

	/// <summary>
	/// Pushes the cached System.Type as a single Lua value and returns 1, the number of values left
	/// for the caller. It reads no arguments, so calling it with or without an icon gives the same
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Property getter for Widget. When Lua indexes an icon, the indexed object sits at stack index
	/// 1, so that value is read and cast to the icon type before the property is fetched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Widget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)o;
		// When the value at index 1 comes back null, NilTargetError is given the property name, so
		// the reported error says which property the script tried to read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Widget");
		// Widget is stored as a UIWidget, the type the setter casts to, so C# overload resolution
		// sends it through the Push overload for that static type rather than through PushObject
		// as Parameters_ is.
		LuaScriptMgr.Push(L, obj.Widget);
		return 1;
	}

	/// <summary>
	/// Getter for Parameters_. It uses the same self lookup and null check as get_Widget, then
	/// hands the value to Lua through the general object path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Parameters_(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Parameters_");
		// PushObject takes a plain object, so the Parameters value reaches Lua without a
		// type-specific push. set_Parameters_ reads it back with GetNetObject and the Parameters
		// type.
		LuaScriptMgr.PushObject(L, obj.Parameters_);
		return 1;
	}

	/// <summary>
	/// Getter for the LabelSlots array. It reads self at index 1 exactly as the other instance
	/// getters do.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LabelSlots(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LabelSlots");
		// PushArray hands the whole LabelSlot array to Lua in one value. set_LabelSlots reads an
		// array of LabelSlot back from the value position, so a script can assign a full array
		// through that property.
		LuaScriptMgr.PushArray(L, obj.LabelSlots);
		return 1;
	}

	/// <summary>
	/// Getter for a static field. No icon is read from the stack, so the result is the same
	/// whichever icon, or the type table itself, Lua indexed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WidgetCode(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.Game.UIUnifiedIcon.WidgetCode);
		return 1;
	}

	/// <summary>
	/// Static flag getter. Like get_WidgetCode it never reads the stack, so every icon reports the
	/// same value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PrintShowInfo(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.Game.UIUnifiedIcon.PrintShowInfo);
		return 1;
	}

	/// <summary>
	/// Static flag getter. It shares its storage with every icon, in the same way as PrintShowInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PrintDebugInfo(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.Game.UIUnifiedIcon.PrintDebugInfo);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua, because its fields entry has no setter. The value is fetched from the
	/// icon at index 1 and pushed as a plain object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Params(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Params");
		LuaScriptMgr.PushObject(L, obj.Params);
		return 1;
	}

	/// <summary>
	/// Read-only getter. It uses the typed Push overload chosen by the declared type of ScrollView,
	/// with the same self lookup and nil-target check as the other instance getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScrollView(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ScrollView");
		LuaScriptMgr.Push(L, obj.ScrollView);
		return 1;
	}

	/// <summary>
	/// Read-only getter. It pushes EffectManager through PushObject after the usual self lookup and
	/// nil-target check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EffectManager(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EffectManager");
		LuaScriptMgr.PushObject(L, obj.EffectManager);
		return 1;
	}

	/// <summary>
	/// Setter called for an assignment such as icon.Widget = w. Lua's __newindex passes the object,
	/// then the property name, then the new value, which puts the icon at index 1 and the value at
	/// index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Widget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Widget");
		// GetUnityObject is given the expected type UIWidget, and its result is cast to that type
		// before being stored on the icon.
		obj.Widget = (UIWidget)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIWidget));
		return 0;
	}

	/// <summary>
	/// Setter for Parameters_. It uses the same stack layout as set_Widget, with the icon at 1 and
	/// the value at 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Parameters_(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Parameters_");
		// The value is read as a .NET object of type Parameters through GetNetObject rather than
		// GetUnityObject, matching the PushObject path used by the getter.
		obj.Parameters_ = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.UIUnifiedIcon.Parameters));
		return 0;
	}

	/// <summary>
	/// Setter for LabelSlots. The icon comes from index 1 and the replacement array from index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LabelSlots(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LabelSlots");
		// GetArrayObject converts the Lua value at index 3 into a LabelSlot array, which then
		// replaces the icon's current array.
		obj.LabelSlots = LuaScriptMgr.GetArrayObject<CALTAVIA.Game.UIUnifiedIcon.LabelSlot>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for a static field. The object at index 1 is never read, so assigning through any
	/// icon, or through the type table, has the same effect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WidgetCode(IntPtr L)
	{
		// The (int) cast on the double from GetNumber truncates toward zero, so 3.9 becomes 3 and
		// -1.5 becomes -1. The field is static, so the new code applies to every icon.
		CALTAVIA.Game.UIUnifiedIcon.WidgetCode = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Static flag setter. The boolean at index 3 is stored for all icons at once.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PrintShowInfo(IntPtr L)
	{
		// GetBoolean reads the assigned value at index 3. Index 2 holds the property name from
		// __newindex and is not used here.
		CALTAVIA.Game.UIUnifiedIcon.PrintShowInfo = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Static flag setter with the same layout as set_PrintShowInfo. Changing it on one icon
	/// changes it for all icons.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PrintDebugInfo(IntPtr L)
	{
		CALTAVIA.Game.UIUnifiedIcon.PrintDebugInfo = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// CheckArgsCount(L, 1) counts the icon itself, so the call must be icon:ShowTip() with nothing
	/// after it. A dot call made without the icon, or one with extra arguments, fails the count.
	/// The callback returns 0, so Lua gets no return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowTip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf reads the receiver at index 1. It is given the same type name that
		// was passed to RegisterLib.
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		obj.ShowTip();
		return 0;
	}

	/// <summary>
	/// Takes only the icon and returns nothing to Lua. Unlike the setters below, it cannot be
	/// chained.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetClickEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		obj.ResetClickEvent();
		return 0;
	}

	/// <summary>
	/// Takes two stack values, the icon and a boolean. The C# method returns an icon, which is
	/// pushed back so a script can keep calling on the result, as in
	/// icon:SetActive(true):SetAlpha(0.5).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		// Index 2 holds the first real argument, because index 1 is taken by the icon.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetActive(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as SetActive: the icon, one boolean, and one icon pushed back for chaining.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDarken(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetDarken(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The alpha arrives as a Lua number, which is a double, and is narrowed to float. A value like
	/// 0.5 passes through unchanged, while a value with more precision than float holds is rounded.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAlpha(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetAlpha(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Reads the offset as a number and truncates it to int before calling, so 2.7 adds 2 and -0.9
	/// adds 0. The returned icon is pushed for chaining.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDepthOffset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.UIUnifiedIcon o = obj.AddDepthOffset(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes four stack values: the icon, a label usage, the text and a Kth value. Both enum
	/// arguments arrive as Lua numbers and are cast through int, so a script passes the numeric
	/// value of the enum member, not its name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		// C# does not check enum casts, so a number with no matching LabelUsage member still
		// reaches SetText as that raw value. A fractional value such as 1.6 is truncated to 1
		// before the cast.
		CALTAVIA.Game.UIUnifiedIcon.LabelUsage arg0 = (CALTAVIA.Game.UIUnifiedIcon.LabelUsage)(int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		CALTAVIA.Game.UIUnifiedIcon.Kth arg2 = (CALTAVIA.Game.UIUnifiedIcon.Kth)(int)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetText(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same argument order as SetText, with a number in place of the text. The number is narrowed
	/// from double to float before the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextAlpha(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.Game.UIUnifiedIcon.LabelUsage arg0 = (CALTAVIA.Game.UIUnifiedIcon.LabelUsage)(int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Game.UIUnifiedIcon.Kth arg2 = (CALTAVIA.Game.UIUnifiedIcon.Kth)(int)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetTextAlpha(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same layout as SetText. GetColor reads index 3 as a UnityEngine.Color, so the value in that
	/// slot must be something the Lua side represents as a color.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.Game.UIUnifiedIcon.LabelUsage arg0 = (CALTAVIA.Game.UIUnifiedIcon.LabelUsage)(int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 3);
		CALTAVIA.Game.UIUnifiedIcon.Kth arg2 = (CALTAVIA.Game.UIUnifiedIcon.Kth)(int)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetTextColor(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same layout as SetText, with a boolean at index 3 saying whether the chosen label is
	/// darkened.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextDarken(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.Game.UIUnifiedIcon.LabelUsage arg0 = (CALTAVIA.Game.UIUnifiedIcon.LabelUsage)(int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		CALTAVIA.Game.UIUnifiedIcon.Kth arg2 = (CALTAVIA.Game.UIUnifiedIcon.Kth)(int)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetTextDarken(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only three stack values: the icon, the label usage and Kth. There is no value argument
	/// because the call only empties the chosen label.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextEmpty(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.Game.UIUnifiedIcon.LabelUsage arg0 = (CALTAVIA.Game.UIUnifiedIcon.LabelUsage)(int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Kth arg1 = (CALTAVIA.Game.UIUnifiedIcon.Kth)(int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetTextEmpty(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same layout as SetTextDarken. The boolean at index 3 is passed as the active state of the
	/// one label picked by usage and Kth.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.Game.UIUnifiedIcon.LabelUsage arg0 = (CALTAVIA.Game.UIUnifiedIcon.LabelUsage)(int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		CALTAVIA.Game.UIUnifiedIcon.Kth arg2 = (CALTAVIA.Game.UIUnifiedIcon.Kth)(int)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetTextActive(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes the icon and a single boolean. It selects no label, unlike SetTextActive, so there is
	/// no usage or Kth argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAllTextsActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetAllTextsActive(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes the icon and one number, narrowed to float, with no label selector.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAllTextsAlpha(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetAllTextsAlpha(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes three stack values: the icon, the name string at index 2 and a Kth value at index 3,
	/// which is cast through int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Kth arg1 = (CALTAVIA.Game.UIUnifiedIcon.Kth)(int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetName(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to SetCount(long, Kth). It demands exactly three stack values and never
	/// considers the four-value overload. The count is read with GetLong, so it is kept as a 64-bit
	/// integer rather than cut down to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCount__Int64_Kth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		long arg0 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Kth arg1 = (CALTAVIA.Game.UIUnifiedIcon.Kth)(int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetCount(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Chooses the overload by stack size alone, counting the icon: 3 values select SetCount(long,
	/// Kth) and 4 select SetCount(long, int, Kth). Unlike the Show dispatcher, it reads the
	/// arguments without checking their types first.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCount(IntPtr L)
	{
		// lua_gettop returns how many values are on the stack, which for a colon call is the
		// argument count plus one for the icon. For example, icon:SetCount(10, 0) gives 3.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			long arg0 = LuaScriptMgr.GetLong(L, 2);
			CALTAVIA.Game.UIUnifiedIcon.Kth arg1 = (CALTAVIA.Game.UIUnifiedIcon.Kth)(int)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.Game.UIUnifiedIcon o = obj.SetCount(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			// Four values: the count as long, an extra int truncated from the Lua number, and Kth
			// last. For example, icon:SetCount(10, 5, 0) takes this path.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			long arg0 = LuaScriptMgr.GetLong(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.Game.UIUnifiedIcon.Kth arg2 = (CALTAVIA.Game.UIUnifiedIcon.Kth)(int)LuaScriptMgr.GetNumber(L, 4);
			CALTAVIA.Game.UIUnifiedIcon o = obj.SetCount(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any stack size other than 3 or 4, including a call with only the icon, raises an
			// error that names SetCount.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UIUnifiedIcon.SetCount");
		}

		// luaL_error does not return normally, so this line only satisfies C#'s rule that every
		// path returns a result count.
		return 0;
	}

	/// <summary>
	/// Direct route to SetCount(long, int, Kth). It requires exactly four stack values and reads
	/// them the same way as the dispatcher's count == 4 branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCount__Int64_Int32_Kth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		long arg0 = LuaScriptMgr.GetLong(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Game.UIUnifiedIcon.Kth arg2 = (CALTAVIA.Game.UIUnifiedIcon.Kth)(int)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetCount(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes three stack values: the icon, the description string at index 2, and Kth at index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDescription(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Kth arg1 = (CALTAVIA.Game.UIUnifiedIcon.Kth)(int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetDescription(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same layout as SetText, except the first argument is a plain int rather than a LabelUsage.
	/// The number goes through the (int) cast and nothing else.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCustomUsageText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		// The usage is kept as an int, truncated from the Lua number, and is not cast to any enum
		// here.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		CALTAVIA.Game.UIUnifiedIcon.Kth arg2 = (CALTAVIA.Game.UIUnifiedIcon.Kth)(int)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetCustomUsageText(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The sprite type is read with GetLong and cast straight from long to SpriteType. The enum
	/// callbacks above go through GetNumber and int instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpriteFilterFlag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.SpriteType arg0 = (CALTAVIA.SpriteType)LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.Game.UIUnifiedIcon o = obj.SetSpriteFilterFlag(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes three stack values: the icon, a sprite type read as a long, and a boolean that is
	/// passed to ToggleSpriteFilterFlag with that type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToggleSpriteFilterFlag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.SpriteType arg0 = (CALTAVIA.SpriteType)LuaScriptMgr.GetLong(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		CALTAVIA.Game.UIUnifiedIcon o = obj.ToggleSpriteFilterFlag(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static method with no receiver. Index 1 holds the sprite type itself, so it must be called
	/// as FF.Game.UIUnifiedIcon.GetSpriteDepthOffset(t). A colon call on an icon puts two values on
	/// the stack and fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpriteDepthOffset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SpriteType arg0 = (CALTAVIA.SpriteType)LuaScriptMgr.GetLong(L, 1);
		// The int result comes from the static C# method and is pushed as one Lua number. No icon
		// state is involved.
		int o = CALTAVIA.Game.UIUnifiedIcon.GetSpriteDepthOffset(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfCost). CheckArgsCount demands the icon plus one value, and
	/// GetNetObject is told to expect ConfCost. The dispatcher instead tests types with CheckTypes
	/// and then reads the value with GetLuaObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfCost));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Walks a fixed chain of count and type tests and calls the overload for the first test that
	/// passes; no later branch is tried after a match. There are 48 single-argument tests for two
	/// stack values and two double-argument tests for three. Any other call raises an error naming
	/// Show.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show(IntPtr L)
	{
		// The stack size includes the icon, so a call like icon:Show(x) gives 2 and
		// icon:Show(skin, hero) gives 3.
		int count = LuaDLL.lua_gettop(L);

		// CheckTypes starts at index 1, so each test covers the icon as well as the argument. The
		// order of tests decides which overload runs when a value passes more than one of them, so
		// moving or inserting a branch can change what existing scripts get.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.BaseChatItemData)))
		{
			// First branch, for BaseChatItemData. After the test passes, the value is read with
			// GetLuaObject and cast to the tested type.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.BaseChatItemData arg0 = (CALTAVIA.BaseChatItemData)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.HeroIconViewData)))
		{
			// HeroIconViewData branch. It is reached only after the BaseChatItemData test has
			// failed.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.HeroIconViewData arg0 = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.HeroSkillData)))
		{
			// HeroSkillData branch. It reads and calls in the same way as every other
			// single-argument branch.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.HeroSkillData arg0 = (CALTAVIA.HeroSkillData)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfGalleryItem)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfGalleryItem arg0 = (CALTAVIA.ConfGalleryItem)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfTitle)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfTitle arg0 = (CALTAVIA.ConfTitle)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(Metadata.NPCTemplate)))
		{
			// NPCTemplate comes from the Metadata namespace, not CALTAVIA. The test, read and call
			// follow the same pattern.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			Metadata.NPCTemplate arg0 = (Metadata.NPCTemplate)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemHeroFragment)))
		{
			// This is the first of several DataItem… branches. Together with the equipment and
			// treasure branches after it, it comes before the plain DataItem test further down.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataItemHeroFragment arg0 = (CALTAVIA.DataItemHeroFragment)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemEquipment)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataItemEquipment arg0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemTreasure)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(Client.PlayerInfo)))
		{
			// PlayerInfo branch, using the Client namespace type. It sits among the item branches
			// but is otherwise handled like them.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			Client.PlayerInfo arg0 = (Client.PlayerInfo)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemEquipmentFragment)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataItemEquipmentFragment arg0 = (CALTAVIA.DataItemEquipmentFragment)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemTreasureFragment)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataItemTreasureFragment arg0 = (CALTAVIA.DataItemTreasureFragment)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfPet)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfPet arg0 = (CALTAVIA.ConfPet)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfSkill)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfSkill arg0 = (CALTAVIA.ConfSkill)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfFarmArea.ConfFarmAssistant)))
		{
			// The farm assistant type is nested inside ConfFarmArea, so the type test, the read
			// and the cast all use that nested name.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfFarmArea.ConfFarmAssistant arg0 = (CALTAVIA.ConfFarmArea.ConfFarmAssistant)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.Game.UIUnifiedIcon.CustomIcon)))
		{
			// CustomIcon branch. The type test is made against the enum type, and the value is
			// then read as a number rather than as an object.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			// The number is truncated to int and cast to CustomIcon without any range check, so a
			// value with no matching member reaches Show as that raw value.
			CALTAVIA.Game.UIUnifiedIcon.CustomIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon.CustomIcon)(int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfHomeLandDecorationBase)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfHomeLandDecorationBase arg0 = (CALTAVIA.ConfHomeLandDecorationBase)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataPetIconView)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataPetIconView arg0 = (CALTAVIA.DataPetIconView)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfLuckyBoardBonus)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfLuckyBoardBonus arg0 = (CALTAVIA.ConfLuckyBoardBonus)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfSentence)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfSentence arg0 = (CALTAVIA.ConfSentence)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfDungeon)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfFactionGamblingAwardQuality)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfFactionGamblingAwardQuality arg0 = (CALTAVIA.ConfFactionGamblingAwardQuality)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfHeroPotentialAttributeLib)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfHeroPotentialAttributeLib arg0 = (CALTAVIA.ConfHeroPotentialAttributeLib)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfFactionGamblingBonus)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfFactionGamblingBonus arg0 = (CALTAVIA.ConfFactionGamblingBonus)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemCard)))
		{
			// ConfItemCard branch. It is tested before ConfItem, so a value that passes both this
			// test and the ConfItem test runs Show(ConfItemCard).
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfItemCard arg0 = (CALTAVIA.ConfItemCard)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemGem)))
		{
			// ConfItemGem branch. Like ConfItemCard, it comes before the ConfItem test.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfItemGem arg0 = (CALTAVIA.ConfItemGem)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfEidolon)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfEidolon arg0 = (CALTAVIA.ConfEidolon)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemTreasure)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfItemTreasure arg0 = (CALTAVIA.ConfItemTreasure)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemMagic)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfItemMagic arg0 = (CALTAVIA.ConfItemMagic)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataLuckyBoardChangeCard)))
		{
			// DataLuckyBoardChangeCard branch. It is checked before DataAward and the Conf cost
			// and bonus branches.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataLuckyBoardChangeCard arg0 = (CALTAVIA.DataLuckyBoardChangeCard)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataAward)))
		{
			// DataAward branch. It is a separate overload from ConfBonus and is tested just before
			// it.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataAward arg0 = (CALTAVIA.DataAward)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfBonus)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfBonus arg0 = (CALTAVIA.ConfBonus)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfCost)))
		{
			// ConfCost branch. It calls the same overload as Show__ConfCost, but reaches it
			// through CheckTypes and GetLuaObject rather than a fixed count and GetNetObject.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfHero)))
		{
			// ConfHero branch, for the hero configuration type. DataHero has its own branch
			// further down.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfHero arg0 = (CALTAVIA.ConfHero)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItem)))
		{
			// ConfItem branch. It comes after ConfItemCard, ConfItemGem, ConfItemTreasure and
			// ConfItemMagic, but before the ConfItem fragment branches and ConfItemEquipment. A
			// value that passes this test and one of those later tests runs Show(ConfItem).
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfCurrency)))
		{
			// ConfCurrency branch. Its test runs only after every earlier test, including
			// ConfItem, has failed.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfCurrency arg0 = (CALTAVIA.ConfCurrency)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataEidolon)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataEidolon arg0 = (CALTAVIA.DataEidolon)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataHero)))
		{
			// DataHero branch for two stack values. With three values, a DataHero can instead
			// match one of the two-argument branches at the end.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItem)))
		{
			// DataItem branch. It comes after the DataItemHeroFragment, DataItemEquipment,
			// DataItemTreasure and DataItem fragment branches, but before DataItemMagic,
			// DataItemCard and DataItemGem. A value that passes this test and one of those later
			// tests runs Show(DataItem).
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataItem arg0 = (CALTAVIA.DataItem)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemMagic)))
		{
			// DataItemMagic branch. It is reached only when the DataItem test above has failed.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataItemMagic arg0 = (CALTAVIA.DataItemMagic)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemCard)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataItemCard arg0 = (CALTAVIA.DataItemCard)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemGem)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataItemGem arg0 = (CALTAVIA.DataItemGem)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemHeroFragment)))
		{
			// The first ConfItem fragment branch. Like the rest of the trailing Conf item
			// branches, it is reached only when the ConfItem test has failed.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfItemHeroFragment arg0 = (CALTAVIA.ConfItemHeroFragment)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemTreasureFragment)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfItemTreasureFragment arg0 = (CALTAVIA.ConfItemTreasureFragment)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemEquipment)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfItemEquipment arg0 = (CALTAVIA.ConfItemEquipment)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemPetFragment)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfItemPetFragment arg0 = (CALTAVIA.ConfItemPetFragment)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemSuperWeaponFragment)))
		{
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfItemSuperWeaponFragment arg0 = (CALTAVIA.ConfItemSuperWeaponFragment)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemEquipmentFragment)))
		{
			// Last single-argument branch. A two-value call that fails every test up to here falls
			// through to the error.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.ConfItemEquipmentFragment arg0 = (CALTAVIA.ConfItemEquipmentFragment)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(Client.Character.DataCharacterSkin), typeof(CALTAVIA.DataHero)))
		{
			// Three stack values: a DataCharacterSkin at index 2 and a DataHero at index 3, passed
			// in that order to the two-argument overload.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			Client.Character.DataCharacterSkin arg0 = (Client.Character.DataCharacterSkin)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.DataHero arg1 = (CALTAVIA.DataHero)LuaScriptMgr.GetLuaObject(L, 3);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataHero), typeof(Metadata.NPCPresentTemplate)))
		{
			// Three stack values with the hero first and an NPCPresentTemplate second. This is the
			// opposite position for DataHero compared with the branch above, so argument order
			// selects the overload.
			CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
			CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetLuaObject(L, 2);
			Metadata.NPCPresentTemplate arg1 = (Metadata.NPCPresentTemplate)LuaScriptMgr.GetLuaObject(L, 3);
			CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Reached for a stack size other than 2 or 3, or when no type test passes. The error
			// names Show.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UIUnifiedIcon.Show");
		}

		// luaL_error does not return normally. This return only gives the C# method a result count
		// on every path.
		return 0;
	}

	/// <summary>
	/// Direct route to Show(ConfBonus). The icon plus exactly one value is required, and
	/// GetNetObject is told to expect ConfBonus.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfBonus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfBonus arg0 = (CALTAVIA.ConfBonus)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfBonus));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataAward). It runs that overload no matter which earlier dispatcher
	/// branch the same value would have matched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataAward arg0 = (CALTAVIA.DataAward)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataAward));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfCurrency). The dispatcher tests this type late in its chain, but
	/// this entry does no chain walk at all.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfCurrency(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfCurrency arg0 = (CALTAVIA.ConfCurrency)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfCurrency));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfItem). It reaches that overload even for a value the dispatcher
	/// would send to ConfItemCard or another earlier branch, because no other overload is
	/// considered here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItem));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfHero), with the usual two-value count check and a typed
	/// GetNetObject read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfHero arg0 = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfHero));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfEidolon). Compare Show__DataEidolon, which takes the data type
	/// rather than the configuration type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfEidolon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfEidolon arg0 = (CALTAVIA.ConfEidolon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfEidolon));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfItemGem). It calls the same overload the dispatcher selects when
	/// the ConfItemGem test passes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfItemGem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfItemGem arg0 = (CALTAVIA.ConfItemGem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemGem));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfItemCard), with the icon at index 1 and the card configuration at
	/// index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfItemCard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfItemCard arg0 = (CALTAVIA.ConfItemCard)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemCard));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataLuckyBoardChangeCard). It requires exactly two stack values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataLuckyBoardChangeCard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataLuckyBoardChangeCard arg0 = (CALTAVIA.DataLuckyBoardChangeCard)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataLuckyBoardChangeCard));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfItemMagic). The magic configuration is read from index 2 as that
	/// exact type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfItemMagic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfItemMagic arg0 = (CALTAVIA.ConfItemMagic)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemMagic));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfItemTreasure). The related fragment type has its own entry,
	/// Show__ConfItemTreasureFragment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfItemTreasure(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfItemTreasure arg0 = (CALTAVIA.ConfItemTreasure)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemTreasure));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfItemEquipment). The dispatcher reaches this overload only after the
	/// ConfItem test fails, but this entry calls it directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfItemEquipment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfItemEquipment arg0 = (CALTAVIA.ConfItemEquipment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemEquipment));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfItemPetFragment), with the icon and one configuration value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfItemPetFragment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfItemPetFragment arg0 = (CALTAVIA.ConfItemPetFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemPetFragment));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfItemHeroFragment). It is distinct from Show__DataItemHeroFragment,
	/// which takes the data type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfItemHeroFragment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfItemHeroFragment arg0 = (CALTAVIA.ConfItemHeroFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemHeroFragment));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfItemTreasureFragment), with the value read from index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfItemTreasureFragment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfItemTreasureFragment arg0 = (CALTAVIA.ConfItemTreasureFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemTreasureFragment));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfItemEquipmentFragment). This is the last single-argument type the
	/// dispatcher tests.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfItemEquipmentFragment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfItemEquipmentFragment arg0 = (CALTAVIA.ConfItemEquipmentFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemEquipmentFragment));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfItemSuperWeaponFragment). Its overload has no data-type counterpart
	/// registered here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfItemSuperWeaponFragment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfItemSuperWeaponFragment arg0 = (CALTAVIA.ConfItemSuperWeaponFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemSuperWeaponFragment));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataItem). It reaches that overload even for a value the dispatcher
	/// would send to an earlier DataItem… branch, because no other overload is considered here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataItem arg0 = (CALTAVIA.DataItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItem));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to the single-argument Show(DataHero). The two-argument overloads that take a
	/// DataHero have their own entries below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataEidolon), with the icon plus one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataEidolon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataEidolon arg0 = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataEidolon));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataItemGem). The dispatcher reaches this overload only when the plain
	/// DataItem test has failed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataItemGem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataItemGem arg0 = (CALTAVIA.DataItemGem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemGem));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataItemCard), with the same count check and typed read as the other
	/// direct entries.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataItemCard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataItemCard arg0 = (CALTAVIA.DataItemCard)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemCard));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataItemMagic). This entry does not depend on where the dispatcher
	/// places its DataItem test.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataItemMagic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataItemMagic arg0 = (CALTAVIA.DataItemMagic)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemMagic));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataItemTreasure), with the value read from index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataItemTreasure(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemTreasure));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataItemEquipment), with the icon plus exactly one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataItemEquipment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataItemEquipment arg0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemEquipment));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataItemHeroFragment). It calls the same overload as the dispatcher's
	/// first DataItem… branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataItemHeroFragment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataItemHeroFragment arg0 = (CALTAVIA.DataItemHeroFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemHeroFragment));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataItemTreasureFragment), with a typed read at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataItemTreasureFragment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataItemTreasureFragment arg0 = (CALTAVIA.DataItemTreasureFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemTreasureFragment));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataItemEquipmentFragment), using the same pattern as its sibling
	/// entries.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataItemEquipmentFragment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataItemEquipmentFragment arg0 = (CALTAVIA.DataItemEquipmentFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemEquipmentFragment));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(PlayerInfo). The expected type is Client.PlayerInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__PlayerInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		Client.PlayerInfo arg0 = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.PlayerInfo));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(HeroSkillData), with one value after the icon.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__HeroSkillData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.HeroSkillData arg0 = (CALTAVIA.HeroSkillData)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.HeroSkillData));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(HeroIconViewData). The dispatcher tests this type second in its chain.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__HeroIconViewData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.HeroIconViewData arg0 = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.HeroIconViewData));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(BaseChatItemData). The dispatcher tests this type first in its chain.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__BaseChatItemData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.BaseChatItemData arg0 = (CALTAVIA.BaseChatItemData)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.BaseChatItemData));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(NPCTemplate). The expected type comes from the Metadata namespace.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__NPCTemplate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		Metadata.NPCTemplate arg0 = (Metadata.NPCTemplate)LuaScriptMgr.GetNetObject(L, 2, typeof(Metadata.NPCTemplate));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfTitle), with the usual two-value check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfTitle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfTitle arg0 = (CALTAVIA.ConfTitle)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfTitle));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfGalleryItem), with the value read from index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfGalleryItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfGalleryItem arg0 = (CALTAVIA.ConfGalleryItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfGalleryItem));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfDungeon), with exactly two stack values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfDungeon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfDungeon));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfSentence), using the same typed read as the other direct entries.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfSentence(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfSentence arg0 = (CALTAVIA.ConfSentence)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfSentence));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfLuckyBoardBonus). It is separate from Show__ConfBonus and
	/// Show__ConfFactionGamblingBonus.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfLuckyBoardBonus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfLuckyBoardBonus arg0 = (CALTAVIA.ConfLuckyBoardBonus)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfLuckyBoardBonus));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfFactionGamblingBonus), with the icon plus one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfFactionGamblingBonus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfFactionGamblingBonus arg0 = (CALTAVIA.ConfFactionGamblingBonus)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfFactionGamblingBonus));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfHeroPotentialAttributeLib), with one configuration value at index
	/// 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfHeroPotentialAttributeLib(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfHeroPotentialAttributeLib arg0 = (CALTAVIA.ConfHeroPotentialAttributeLib)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfHeroPotentialAttributeLib));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfFactionGamblingAwardQuality), with the usual count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfFactionGamblingAwardQuality(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfFactionGamblingAwardQuality arg0 = (CALTAVIA.ConfFactionGamblingAwardQuality)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfFactionGamblingAwardQuality));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show for the farm assistant type nested in ConfFarmArea. GetNetObject is
	/// given that nested type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfFarmAssistant(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfFarmArea.ConfFarmAssistant arg0 = (CALTAVIA.ConfFarmArea.ConfFarmAssistant)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfFarmArea.ConfFarmAssistant));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataCharacterSkin, DataHero). It requires three stack values: the icon,
	/// the skin at index 2 and the hero at index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataCharacterSkin_DataHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		Client.Character.DataCharacterSkin arg0 = (Client.Character.DataCharacterSkin)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.DataCharacterSkin));
		CALTAVIA.DataHero arg1 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataHero, NPCPresentTemplate), with the hero at index 2 and the
	/// template at index 3. Swapping the two arguments does not pick the other overload here; the
	/// values are still read as these types.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataHero_NPCPresentTemplate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		Metadata.NPCPresentTemplate arg1 = (Metadata.NPCPresentTemplate)LuaScriptMgr.GetNetObject(L, 3, typeof(Metadata.NPCPresentTemplate));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfSkill), with one value after the icon.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfSkill arg0 = (CALTAVIA.ConfSkill)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfSkill));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfPet). Compare Show__DataPetIconView, which takes pet view data.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfPet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfPet arg0 = (CALTAVIA.ConfPet)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfPet));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(DataPetIconView), with the value read from index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__DataPetIconView(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.DataPetIconView arg0 = (CALTAVIA.DataPetIconView)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataPetIconView));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(ConfHomeLandDecorationBase), with the usual two-value check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__ConfHomeLandDecorationBase(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.ConfHomeLandDecorationBase arg0 = (CALTAVIA.ConfHomeLandDecorationBase)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfHomeLandDecorationBase));
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct route to Show(CustomIcon). The enum arrives as a Lua number and is truncated to int
	/// before the cast, so 2.8 selects the member with value 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show__CustomIcon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.Game.UIUnifiedIcon.CustomIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon.CustomIcon)(int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.UIUnifiedIcon o = obj.Show(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes the icon and a string at index 2, which ShowIconSprite receives as the sprite to show.
	/// The returned icon is pushed for chaining.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowIconSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.Game.UIUnifiedIcon o = obj.ShowIconSprite(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only the icon and pushes nothing back. A script cannot chain from this call, unlike
	/// the setters above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		obj.Clear();
		return 0;
	}

	/// <summary>
	/// Takes only the icon and returns nothing to Lua, in the same way as Clear.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadSpecialSprites(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		obj.LoadSpecialSprites();
		return 0;
	}

	/// <summary>
	/// Takes a label usage and a Kth value, both cast through int, and pushes the bool result as
	/// one Lua boolean. It is the only query here that takes a label selector.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsLabelAvailable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIUnifiedIcon obj = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIUnifiedIcon");
		CALTAVIA.Game.UIUnifiedIcon.LabelUsage arg0 = (CALTAVIA.Game.UIUnifiedIcon.LabelUsage)(int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Kth arg1 = (CALTAVIA.Game.UIUnifiedIcon.Kth)(int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.IsLabelAvailable(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Serves as the __eq metamethod, so Lua's == on two icon values ends up here with the operands
	/// at indexes 1 and 2, and one boolean is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// as yields null for any value that is not a UnityEngine.Object, including nil, rather
		// than throwing an exception.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, which treats a destroyed object as equal
		// to null. If neither operand is a Unity object, both sides are null and the comparison
		// gives true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
