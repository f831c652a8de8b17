/// <summary>
/// Exposes the CALTAVIA.Game.GUIHeroTroopInfoPane UI pane to Lua scripts. Register builds one table
/// of method wrappers and one table of field accessors, then hands both to LuaScriptMgr.RegisterLib
/// under the Lua name FF.Game.GUIHeroTroopInfoPane. Each wrapper is a static LuaCSFunction that
/// works on the Lua stack: it reads any arguments by index, converts them to .NET types, calls the
/// matching member and returns how many values it pushed. Field getters and setters take the pane
/// from slot 1 through GetLuaObject, while instance-method wrappers check the argument count and
/// fetch it through GetUnityObjectSelf. Register has to run on a Lua state before any script there
/// can reach the class.
/// </summary>
public class FF_Game_GUIHeroTroopInfoPaneWrap {
	/// <summary>
	/// Wires the pane into the Lua state L. Each LuaMethod pairs the name a script calls with one
	/// static wrapper below, and each LuaField pairs a field name with a getter and a setter. These
	/// strings are the whole contract with Lua code, so renaming an entry breaks every script that
	/// uses the old name even though the C# still compiles.
	/// </summary>
	public static void Register(System.IntPtr L) {
		// Besides the pane's own methods, this table carries three special entries: New maps to a
		// wrapper that always raises a Lua error, GetClassType returns the System.Type, and __eq
		// is the Lua equality metamethod, so == between two pane handles that are not the same
		// userdata runs Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]{
		new LuaMethod("SetRemoteCheckEquip", new LuaInterface.LuaCSFunction(SetRemoteCheckEquip)),
		new LuaMethod("OnInit", new LuaInterface.LuaCSFunction(OnInit)),
		new LuaMethod("EnableOperatables", new LuaInterface.LuaCSFunction(EnableOperatables)),
		new LuaMethod("OnShow", new LuaInterface.LuaCSFunction(OnShow)),
		new LuaMethod("OnHide", new LuaInterface.LuaCSFunction(OnHide)),
		new LuaMethod("OnHideStart", new LuaInterface.LuaCSFunction(OnHideStart)),
		new LuaMethod("OnClickEquipmentIcon", new LuaInterface.LuaCSFunction(OnClickEquipmentIcon)),
		new LuaMethod("OnHardPressEquipmentIcon", new LuaInterface.LuaCSFunction(OnHardPressEquipmentIcon)),
		new LuaMethod("OnClickTreasureIcon", new LuaInterface.LuaCSFunction(OnClickTreasureIcon)),
		new LuaMethod("OnHardPressTreasureIcon", new LuaInterface.LuaCSFunction(OnHardPressTreasureIcon)),
		new LuaMethod("OnClickGemIcon", new LuaInterface.LuaCSFunction(OnClickGemIcon)),
		new LuaMethod("OnClickQuickStrengthen", new LuaInterface.LuaCSFunction(OnClickQuickStrengthen)),
		new LuaMethod("OnClickGems", new LuaInterface.LuaCSFunction(OnClickGems)),
		new LuaMethod("OnClickBtnOnKeyPutOn", new LuaInterface.LuaCSFunction(OnClickBtnOnKeyPutOn)),
		new LuaMethod("OnClickBtnOnKeyPutOff", new LuaInterface.LuaCSFunction(OnClickBtnOnKeyPutOff)),
		new LuaMethod("OnClickHeroModel", new LuaInterface.LuaCSFunction(OnClickHeroModel)),
		new LuaMethod("RefreshSelectedHero", new LuaInterface.LuaCSFunction(RefreshSelectedHero)),
		new LuaMethod("RefreshHeroModelBySuperWeapon", new LuaInterface.LuaCSFunction(RefreshHeroModelBySuperWeapon)),
		new LuaMethod("RefreshHeroDetailPane", new LuaInterface.LuaCSFunction(RefreshHeroDetailPane)),
		new LuaMethod("PlayEquipmentQuickStrengthenSuccessEffect", new LuaInterface.LuaCSFunction(PlayEquipmentQuickStrengthenSuccessEffect)),
		new LuaMethod("PreloadBeforeShow", new LuaInterface.LuaCSFunction(PreloadBeforeShow)),
		new LuaMethod("FillHeroInfoWithOldData", new LuaInterface.LuaCSFunction(FillHeroInfoWithOldData)),
		new LuaMethod("FillHeroInfoWithNewData", new LuaInterface.LuaCSFunction(FillHeroInfoWithNewData)),
		new LuaMethod("GetButton", new LuaInterface.LuaCSFunction(GetButton)),
		new LuaMethod("TutorialClickSuperWeaponSlot", new LuaInterface.LuaCSFunction(TutorialClickSuperWeaponSlot)),
		new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateFF_Game_GUIHeroTroopInfoPane)),
		new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq)),
		};

		// Each entry names the getter used when Lua reads pane.name and the setter used when Lua
		// assigns pane.name = value. model is the only entry with a null setter, so Lua can read
		// it but not assign it; every other field, the array fields included, can be replaced from
		// a script, and an array field is set to whatever array GetArrayObject returns.
		LuaField[] fields = new LuaField[]{
		new LuaField("hero_name", new LuaInterface.LuaCSFunction(get_hero_name), new LuaInterface.LuaCSFunction(set_hero_name)),
		new LuaField("hero_alias_name", new LuaInterface.LuaCSFunction(get_hero_alias_name), new LuaInterface.LuaCSFunction(set_hero_alias_name)),
		new LuaField("heroLevel", new LuaInterface.LuaCSFunction(get_heroLevel), new LuaInterface.LuaCSFunction(set_heroLevel)),
		new LuaField("hero_qualification", new LuaInterface.LuaCSFunction(get_hero_qualification), new LuaInterface.LuaCSFunction(set_hero_qualification)),
		new LuaField("hero_feature", new LuaInterface.LuaCSFunction(get_hero_feature), new LuaInterface.LuaCSFunction(set_hero_feature)),
		new LuaField("hero_stars", new LuaInterface.LuaCSFunction(get_hero_stars), new LuaInterface.LuaCSFunction(set_hero_stars)),
		new LuaField("indicatorButton", new LuaInterface.LuaCSFunction(get_indicatorButton), new LuaInterface.LuaCSFunction(set_indicatorButton)),
		new LuaField("attr_indicator", new LuaInterface.LuaCSFunction(get_attr_indicator), new LuaInterface.LuaCSFunction(set_attr_indicator)),
		new LuaField("equipmentIcons", new LuaInterface.LuaCSFunction(get_equipmentIcons), new LuaInterface.LuaCSFunction(set_equipmentIcons)),
		new LuaField("TreasureSlots", new LuaInterface.LuaCSFunction(get_TreasureSlots), new LuaInterface.LuaCSFunction(set_TreasureSlots)),
		new LuaField("gemIcons", new LuaInterface.LuaCSFunction(get_gemIcons), new LuaInterface.LuaCSFunction(set_gemIcons)),
		new LuaField("IndicatorEquipments", new LuaInterface.LuaCSFunction(get_IndicatorEquipments), new LuaInterface.LuaCSFunction(set_IndicatorEquipments)),
		new LuaField("IndicatorTreasures", new LuaInterface.LuaCSFunction(get_IndicatorTreasures), new LuaInterface.LuaCSFunction(set_IndicatorTreasures)),
		new LuaField("equipment_indicators", new LuaInterface.LuaCSFunction(get_equipment_indicators), new LuaInterface.LuaCSFunction(set_equipment_indicators)),
		new LuaField("treasure_indicators", new LuaInterface.LuaCSFunction(get_treasure_indicators), new LuaInterface.LuaCSFunction(set_treasure_indicators)),
		new LuaField("btnToggleDetailInfo", new LuaInterface.LuaCSFunction(get_btnToggleDetailInfo), new LuaInterface.LuaCSFunction(set_btnToggleDetailInfo)),
		new LuaField("labelExpandDetail", new LuaInterface.LuaCSFunction(get_labelExpandDetail), new LuaInterface.LuaCSFunction(set_labelExpandDetail)),
		new LuaField("iconExpandArrow", new LuaInterface.LuaCSFunction(get_iconExpandArrow), new LuaInterface.LuaCSFunction(set_iconExpandArrow)),
		new LuaField("btnEquipmentResonance", new LuaInterface.LuaCSFunction(get_btnEquipmentResonance), new LuaInterface.LuaCSFunction(set_btnEquipmentResonance)),
		new LuaField("btnQuickStrengthen", new LuaInterface.LuaCSFunction(get_btnQuickStrengthen), new LuaInterface.LuaCSFunction(set_btnQuickStrengthen)),
		new LuaField("btnSelectHero", new LuaInterface.LuaCSFunction(get_btnSelectHero), new LuaInterface.LuaCSFunction(set_btnSelectHero)),
		new LuaField("btnFashion", new LuaInterface.LuaCSFunction(get_btnFashion), new LuaInterface.LuaCSFunction(set_btnFashion)),
		new LuaField("btnGem", new LuaInterface.LuaCSFunction(get_btnGem), new LuaInterface.LuaCSFunction(set_btnGem)),
		new LuaField("btnEquipment", new LuaInterface.LuaCSFunction(get_btnEquipment), new LuaInterface.LuaCSFunction(set_btnEquipment)),
		new LuaField("btnOneKeyPutOn", new LuaInterface.LuaCSFunction(get_btnOneKeyPutOn), new LuaInterface.LuaCSFunction(set_btnOneKeyPutOn)),
		new LuaField("btnOneKeyPutOff", new LuaInterface.LuaCSFunction(get_btnOneKeyPutOff), new LuaInterface.LuaCSFunction(set_btnOneKeyPutOff)),
		new LuaField("heroDisplay", new LuaInterface.LuaCSFunction(get_heroDisplay), new LuaInterface.LuaCSFunction(set_heroDisplay)),
		new LuaField("equipmentRoot", new LuaInterface.LuaCSFunction(get_equipmentRoot), new LuaInterface.LuaCSFunction(set_equipmentRoot)),
		new LuaField("gemRoot", new LuaInterface.LuaCSFunction(get_gemRoot), new LuaInterface.LuaCSFunction(set_gemRoot)),
		new LuaField("gemLock", new LuaInterface.LuaCSFunction(get_gemLock), new LuaInterface.LuaCSFunction(set_gemLock)),
		new LuaField("quickStrengthenLock", new LuaInterface.LuaCSFunction(get_quickStrengthenLock), new LuaInterface.LuaCSFunction(set_quickStrengthenLock)),
		new LuaField("btnGemResonance", new LuaInterface.LuaCSFunction(get_btnGemResonance), new LuaInterface.LuaCSFunction(set_btnGemResonance)),
		new LuaField("fashionLock", new LuaInterface.LuaCSFunction(get_fashionLock), new LuaInterface.LuaCSFunction(set_fashionLock)),
		new LuaField("wearablesGrading", new LuaInterface.LuaCSFunction(get_wearablesGrading), new LuaInterface.LuaCSFunction(set_wearablesGrading)),
		new LuaField("captainArea", new LuaInterface.LuaCSFunction(get_captainArea), new LuaInterface.LuaCSFunction(set_captainArea)),
		new LuaField("btnCaptainGradeInfo", new LuaInterface.LuaCSFunction(get_btnCaptainGradeInfo), new LuaInterface.LuaCSFunction(set_btnCaptainGradeInfo)),
		new LuaField("captainHugeGradeNameLabel", new LuaInterface.LuaCSFunction(get_captainHugeGradeNameLabel), new LuaInterface.LuaCSFunction(set_captainHugeGradeNameLabel)),
		new LuaField("captainHugeSprite", new LuaInterface.LuaCSFunction(get_captainHugeSprite), new LuaInterface.LuaCSFunction(set_captainHugeSprite)),
		new LuaField("captainGradeStar", new LuaInterface.LuaCSFunction(get_captainGradeStar), new LuaInterface.LuaCSFunction(set_captainGradeStar)),
		new LuaField("captainStarFlags", new LuaInterface.LuaCSFunction(get_captainStarFlags), new LuaInterface.LuaCSFunction(set_captainStarFlags)),
		new LuaField("btnOtherCheckEquip", new LuaInterface.LuaCSFunction(get_btnOtherCheckEquip), new LuaInterface.LuaCSFunction(set_btnOtherCheckEquip)),
		new LuaField("btnOtherCheckGem", new LuaInterface.LuaCSFunction(get_btnOtherCheckGem), new LuaInterface.LuaCSFunction(set_btnOtherCheckGem)),
		new LuaField("model", new LuaInterface.LuaCSFunction(get_model), null),
		new LuaField("TroopDataProvider_", new LuaInterface.LuaCSFunction(get_TroopDataProvider_), new LuaInterface.LuaCSFunction(set_TroopDataProvider_)),
		};

		// The dotted name here is the same string each instance-method wrapper passes to
		// GetUnityObjectSelf and the one quoted in the constructor's error message, so a rename
		// has to touch all of them. The pane's own type and GUIView are both passed alongside the
		// two tables.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIHeroTroopInfoPane", typeof(CALTAVIA.Game.GUIHeroTroopInfoPane), regs, fields, typeof(CALTAVIA.Unity.GUIView));
	}

	/// <summary>
	/// Static field initialiser, so the Type is set before GetClassType can read it; Register
	/// repeats the typeof instead of reading this field.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.GUIHeroTroopInfoPane);
	/// <summary>
	/// MonoPInvokeCallback marks a static method that native Lua code calls through a function
	/// pointer; ahead-of-time platforms such as IL2CPP need it on every such callback, so each
	/// wrapper carries it and must stay static.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateFF_Game_GUIHeroTroopInfoPane(System.IntPtr L) {
		// The pane cannot be created from Lua: calling New raises a Lua error with this message,
		// and the return 0 only satisfies the int return type.
		LuaInterface.LuaDLL.luaL_error(L, "FF.Game.GUIHeroTroopInfoPane class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		// Nothing is read from the stack, so a colon call that passes the class table is accepted
		// and the extra argument is ignored; one value, the Type, is returned.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_name(System.IntPtr L) {
		// Getter pattern shared by every get_ wrapper: when Lua indexes the pane, the pane sits in
		// slot 1 and the field name in slot 2, so only slot 1 is read. The direct cast below means
		// a non-null object of another type throws InvalidCastException before the nil check is
		// reached.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		// A null pane is reported through NilTargetError with the field name, so the Lua error
		// names the field that was being read.
		if(self == null)LuaScriptMgr.NilTargetError(L, "hero_name");
		// hero_name holds a UILabel (see set_hero_name); casting to UnityEngine.Object makes C#
		// choose the Push overload for Unity objects rather than another overload.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.hero_name);
		// The return value is the count of values pushed, and one value, the field, is the result
		// of the read.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_alias_name(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "hero_alias_name");
		// hero_alias_name is the same UILabel type that set_hero_alias_name accepts, so a value
		// read here can be written back or assigned to another pane.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.hero_alias_name);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_heroLevel(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "heroLevel");
		// heroLevel is a UILabel component, not a numeric level, so Lua receives the label itself.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.heroLevel);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_qualification(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "hero_qualification");
		// hero_qualification is also a UILabel, pushed through the same Unity-object overload as
		// the other labels.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.hero_qualification);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_feature(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "hero_feature");
		// hero_feature is a UISprite per its setter, unlike the label fields above it.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.hero_feature);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_stars(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "hero_stars");
		// hero_stars is a CALTAVIA.Game.UIHeroStars component and is pushed as a Unity object.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.hero_stars);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_indicatorButton(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "indicatorButton");
		// indicatorButton is of the nested type GUIHeroTroopInfoPane.IndicatorButton and its
		// setter reads it with GetNetObject, so it goes out through PushObject as a plain .NET
		// object rather than through the Unity-object overload.
		LuaScriptMgr.PushObject(L, self.indicatorButton);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_attr_indicator(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "attr_indicator");
		// attr_indicator is a CALTAVIA.Game.GUIHeroAttrIndicator component.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.attr_indicator);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_equipmentIcons(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "equipmentIcons");
		// Array fields go through PushArray instead of Push; equipmentIcons is a GameObject array
		// per set_equipmentIcons.
		LuaScriptMgr.PushArray(L, self.equipmentIcons);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TreasureSlots(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "TreasureSlots");
		// TreasureSlots holds CALTAVIA.Game.UIUnifiedIcon elements, not bare GameObjects like
		// equipmentIcons and gemIcons.
		LuaScriptMgr.PushArray(L, self.TreasureSlots);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_gemIcons(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "gemIcons");
		// gemIcons is a GameObject array, the same element type as equipmentIcons.
		LuaScriptMgr.PushArray(L, self.gemIcons);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IndicatorEquipments(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "IndicatorEquipments");
		// IndicatorEquipments holds the nested GUIHeroTroopInfoPane.IndicatorEquipment type.
		LuaScriptMgr.PushArray(L, self.IndicatorEquipments);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IndicatorTreasures(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "IndicatorTreasures");
		// Shares the element type IndicatorEquipment with IndicatorEquipments, so Lua code can
		// treat both arrays the same way; only the field differs.
		LuaScriptMgr.PushArray(L, self.IndicatorTreasures);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_equipment_indicators(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "equipment_indicators");
		// equipment_indicators holds CALTAVIA.Game.UINewIndicator elements.
		LuaScriptMgr.PushArray(L, self.equipment_indicators);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_treasure_indicators(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "treasure_indicators");
		// treasure_indicators holds UISprite elements, so unlike IndicatorEquipments and
		// IndicatorTreasures, this pair of arrays does not share an element type with
		// equipment_indicators.
		LuaScriptMgr.PushArray(L, self.treasure_indicators);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnToggleDetailInfo(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnToggleDetailInfo");
		// btnToggleDetailInfo is a bare GameObject, not a GUIButtonItem like btnEquipmentResonance
		// below.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.btnToggleDetailInfo);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_labelExpandDetail(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "labelExpandDetail");
		// labelExpandDetail is a UILabel.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.labelExpandDetail);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_iconExpandArrow(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "iconExpandArrow");
		// iconExpandArrow is a UISprite.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.iconExpandArrow);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnEquipmentResonance(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnEquipmentResonance");
		// btnEquipmentResonance is a CALTAVIA.Game.GUIButtonItem, while btnGemResonance further
		// down is a bare GameObject, so the two cannot be swapped in setters.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.btnEquipmentResonance);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnQuickStrengthen(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnQuickStrengthen");
		// btnQuickStrengthen is a GUIButtonItem; quickStrengthenLock, a separate GameObject field,
		// is exposed beside it.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.btnQuickStrengthen);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnSelectHero(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnSelectHero");
		// btnSelectHero is a bare GameObject.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.btnSelectHero);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnFashion(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnFashion");
		// btnFashion is a GUIButtonItem; fashionLock is a separate GameObject field.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.btnFashion);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnGem(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnGem");
		// btnGem is a GUIButtonItem; gemLock and gemRoot are separate GameObject fields.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.btnGem);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnEquipment(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnEquipment");
		// btnEquipment is a GUIButtonItem; equipmentRoot is a separate GameObject field.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.btnEquipment);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnOneKeyPutOn(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnOneKeyPutOn");
		// btnOneKeyPutOn is a GUIButtonItem.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.btnOneKeyPutOn);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnOneKeyPutOff(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnOneKeyPutOff");
		// btnOneKeyPutOff is a GUIButtonItem, the same type as btnOneKeyPutOn.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.btnOneKeyPutOff);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_heroDisplay(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "heroDisplay");
		// heroDisplay is a UnityEngine.Collider, the only collider field on the pane.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.heroDisplay);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_equipmentRoot(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "equipmentRoot");
		// equipmentRoot is a GameObject.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.equipmentRoot);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_gemRoot(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "gemRoot");
		// gemRoot is a GameObject.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.gemRoot);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_gemLock(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "gemLock");
		// gemLock is a GameObject.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.gemLock);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_quickStrengthenLock(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "quickStrengthenLock");
		// quickStrengthenLock is a GameObject.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.quickStrengthenLock);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnGemResonance(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnGemResonance");
		// btnGemResonance is a bare GameObject, unlike the GUIButtonItem btnEquipmentResonance.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.btnGemResonance);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_fashionLock(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "fashionLock");
		// fashionLock is a GameObject.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.fashionLock);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_wearablesGrading(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "wearablesGrading");
		// wearablesGrading is a CALTAVIA.Game.GUIHeroTroopWearablesGrading component.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.wearablesGrading);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_captainArea(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "captainArea");
		// captainArea is a GameObject.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.captainArea);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnCaptainGradeInfo(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnCaptainGradeInfo");
		// btnCaptainGradeInfo is a bare GameObject.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.btnCaptainGradeInfo);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_captainHugeGradeNameLabel(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "captainHugeGradeNameLabel");
		// captainHugeGradeNameLabel is a UILabel.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.captainHugeGradeNameLabel);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_captainHugeSprite(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "captainHugeSprite");
		// captainHugeSprite is a UISprite.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.captainHugeSprite);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_captainGradeStar(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "captainGradeStar");
		// captainGradeStar is a single GameObject, while captainStarFlags below is an array.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.captainGradeStar);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_captainStarFlags(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "captainStarFlags");
		// captainStarFlags is a GameObject array and goes through PushArray.
		LuaScriptMgr.PushArray(L, self.captainStarFlags);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnOtherCheckEquip(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnOtherCheckEquip");
		// btnOtherCheckEquip is a GameObject.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.btnOtherCheckEquip);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnOtherCheckGem(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnOtherCheckGem");
		// btnOtherCheckGem is a GameObject.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.btnOtherCheckGem);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_model(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "model");
		// model has no setter entry, so this is the only way Lua reaches it; it goes through
		// PushObject, the same path as the non-Unity fields.
		LuaScriptMgr.PushObject(L, self.model);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TroopDataProvider_(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "TroopDataProvider_");
		// TroopDataProvider_ is a plain CALTAVIA.TroopDataProvider object, pushed with PushObject;
		// RefreshSelectedHero also takes a TroopDataProvider as its last argument.
		LuaScriptMgr.PushObject(L, self.TroopDataProvider_);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_name(System.IntPtr L) {
		// Setter pattern shared by every set_ wrapper: an assignment from Lua leaves the pane in
		// slot 1, the field name in slot 2 and the new value in slot 3, so the value is always
		// read from index 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "hero_name");
		// If GetUnityObject yields null, the cast passes null through and the field is cleared.
		// Returning 0 means the assignment pushes nothing back to Lua.
		self.hero_name = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_alias_name(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "hero_alias_name");
		// Takes the same UILabel type that get_hero_alias_name returns.
		self.hero_alias_name = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_heroLevel(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "heroLevel");
		// Slot 3 must hold a UILabel component; a Lua number is not what this field stores.
		self.heroLevel = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_qualification(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "hero_qualification");
		// Expects a UILabel, matching the other label fields.
		self.hero_qualification = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_feature(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "hero_feature");
		// Expects a UISprite; a UILabel here would not satisfy the requested type.
		self.hero_feature = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_stars(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "hero_stars");
		// Expects a CALTAVIA.Game.UIHeroStars component.
		self.hero_stars = (CALTAVIA.Game.UIHeroStars)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.UIHeroStars));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_indicatorButton(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "indicatorButton");
		// Read with GetNetObject, not GetUnityObject, matching PushObject in the getter, because
		// IndicatorButton is handled as a plain .NET object.
		self.indicatorButton = (CALTAVIA.Game.GUIHeroTroopInfoPane.IndicatorButton)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.GUIHeroTroopInfoPane.IndicatorButton));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_attr_indicator(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "attr_indicator");
		// Expects a CALTAVIA.Game.GUIHeroAttrIndicator component.
		self.attr_indicator = (CALTAVIA.Game.GUIHeroAttrIndicator)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIHeroAttrIndicator));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_equipmentIcons(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "equipmentIcons");
		// GetArrayObject<GameObject> produces the array from slot 3 and the field is pointed at
		// it; the old array's objects are not touched here, only the pane's reference changes.
		self.equipmentIcons = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_TreasureSlots(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "TreasureSlots");
		// Element type is UIUnifiedIcon, so a GameObject array from equipmentIcons would not fit
		// here.
		self.TreasureSlots = LuaScriptMgr.GetArrayObject<CALTAVIA.Game.UIUnifiedIcon>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_gemIcons(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "gemIcons");
		// Element type is GameObject, as for equipmentIcons.
		self.gemIcons = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IndicatorEquipments(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "IndicatorEquipments");
		// Element type is the nested IndicatorEquipment.
		self.IndicatorEquipments = LuaScriptMgr.GetArrayObject<CALTAVIA.Game.GUIHeroTroopInfoPane.IndicatorEquipment>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IndicatorTreasures(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "IndicatorTreasures");
		// Uses the IndicatorEquipment element type as well, so arrays built for
		// IndicatorEquipments fit this field too.
		self.IndicatorTreasures = LuaScriptMgr.GetArrayObject<CALTAVIA.Game.GUIHeroTroopInfoPane.IndicatorEquipment>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_equipment_indicators(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "equipment_indicators");
		// Element type is UINewIndicator.
		self.equipment_indicators = LuaScriptMgr.GetArrayObject<CALTAVIA.Game.UINewIndicator>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_treasure_indicators(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "treasure_indicators");
		// Element type is UISprite, so an array built for equipment_indicators does not fit here.
		self.treasure_indicators = LuaScriptMgr.GetArrayObject<UISprite>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnToggleDetailInfo(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnToggleDetailInfo");
		// Expects a bare GameObject.
		self.btnToggleDetailInfo = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_labelExpandDetail(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "labelExpandDetail");
		// Expects a UILabel.
		self.labelExpandDetail = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_iconExpandArrow(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "iconExpandArrow");
		// Expects a UISprite.
		self.iconExpandArrow = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnEquipmentResonance(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnEquipmentResonance");
		// Expects a CALTAVIA.Game.GUIButtonItem.
		self.btnEquipmentResonance = (CALTAVIA.Game.GUIButtonItem)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIButtonItem));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnQuickStrengthen(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnQuickStrengthen");
		// Expects a GUIButtonItem.
		self.btnQuickStrengthen = (CALTAVIA.Game.GUIButtonItem)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIButtonItem));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnSelectHero(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnSelectHero");
		// Expects a GameObject, not a GUIButtonItem.
		self.btnSelectHero = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnFashion(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnFashion");
		// Expects a GUIButtonItem.
		self.btnFashion = (CALTAVIA.Game.GUIButtonItem)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIButtonItem));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnGem(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnGem");
		// Expects a GUIButtonItem.
		self.btnGem = (CALTAVIA.Game.GUIButtonItem)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIButtonItem));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnEquipment(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnEquipment");
		// Expects a GUIButtonItem.
		self.btnEquipment = (CALTAVIA.Game.GUIButtonItem)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIButtonItem));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnOneKeyPutOn(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnOneKeyPutOn");
		// Expects a GUIButtonItem.
		self.btnOneKeyPutOn = (CALTAVIA.Game.GUIButtonItem)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIButtonItem));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnOneKeyPutOff(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnOneKeyPutOff");
		// Expects a GUIButtonItem.
		self.btnOneKeyPutOff = (CALTAVIA.Game.GUIButtonItem)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIButtonItem));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_heroDisplay(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "heroDisplay");
		// Expects a UnityEngine.Collider.
		self.heroDisplay = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Collider));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_equipmentRoot(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "equipmentRoot");
		// Expects a GameObject.
		self.equipmentRoot = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_gemRoot(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "gemRoot");
		// Expects a GameObject.
		self.gemRoot = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_gemLock(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "gemLock");
		// Expects a GameObject.
		self.gemLock = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_quickStrengthenLock(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "quickStrengthenLock");
		// Expects a GameObject.
		self.quickStrengthenLock = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnGemResonance(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnGemResonance");
		// Expects a GameObject, unlike the GUIButtonItem setter for btnEquipmentResonance.
		self.btnGemResonance = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_fashionLock(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "fashionLock");
		// Expects a GameObject.
		self.fashionLock = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_wearablesGrading(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "wearablesGrading");
		// Expects a CALTAVIA.Game.GUIHeroTroopWearablesGrading component.
		self.wearablesGrading = (CALTAVIA.Game.GUIHeroTroopWearablesGrading)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIHeroTroopWearablesGrading));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_captainArea(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "captainArea");
		// Expects a GameObject.
		self.captainArea = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnCaptainGradeInfo(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnCaptainGradeInfo");
		// Expects a GameObject.
		self.btnCaptainGradeInfo = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_captainHugeGradeNameLabel(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "captainHugeGradeNameLabel");
		// Expects a UILabel.
		self.captainHugeGradeNameLabel = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_captainHugeSprite(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "captainHugeSprite");
		// Expects a UISprite.
		self.captainHugeSprite = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_captainGradeStar(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "captainGradeStar");
		// Expects a single GameObject.
		self.captainGradeStar = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_captainStarFlags(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "captainStarFlags");
		// Element type is GameObject.
		self.captainStarFlags = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnOtherCheckEquip(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnOtherCheckEquip");
		// Expects a GameObject.
		self.btnOtherCheckEquip = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnOtherCheckGem(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "btnOtherCheckGem");
		// Expects a GameObject.
		self.btnOtherCheckGem = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_TroopDataProvider_(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane self = (CALTAVIA.Game.GUIHeroTroopInfoPane)o;
		if(self == null)LuaScriptMgr.NilTargetError(L, "TroopDataProvider_");
		// Read with GetNetObject because TroopDataProvider is a plain .NET type.
		self.TroopDataProvider_ = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.TroopDataProvider));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetRemoteCheckEquip(System.IntPtr L) {
		// Instance-method pattern: the count includes the pane itself, so the colon form
		// pane:SetRemoteCheckEquip(flag) supplies 2, while a dot call without the pane gives 1 and
		// fails the check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetUnityObjectSelf takes slot 1 together with the registered Lua name; the direct cast
		// relies on it being a GUIHeroTroopInfoPane.
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// The flag from slot 2 is forwarded unchanged, and 0 is returned because nothing is handed
		// back to Lua.
		obj.SetRemoteCheckEquip(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnInit(System.IntPtr L) {
		// Only the pane is expected; OnInit, OnShow, OnHideStart and OnHide are all exposed this
		// way, so Lua code can call the pane's lifecycle methods directly.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		obj.OnInit();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int EnableOperatables(System.IntPtr L) {
		// Like SetRemoteCheckEquip, takes the pane plus one bool at slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.EnableOperatables(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnShow(System.IntPtr L) {
		// Pane only, no further arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		obj.OnShow();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnHide(System.IntPtr L) {
		// Pane only; OnHideStart is a separate entry and is not called from here.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		obj.OnHide();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnHideStart(System.IntPtr L) {
		// Pane only; calling it does not also run OnHide from this wrapper.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		obj.OnHideStart();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnClickEquipmentIcon(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		// Lua numbers arrive as doubles, and the (int) cast truncates toward zero: 2.9 becomes 2
		// and -0.5 becomes 0, while a value beyond the int range gives an unspecified result under
		// C#'s default unchecked conversion.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnClickEquipmentIcon(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnHardPressEquipmentIcon(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		// Same int conversion as OnClickEquipmentIcon; the click and hard-press wrappers differ
		// only in which pane method receives the number.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnHardPressEquipmentIcon(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnClickTreasureIcon(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		// Same pane-plus-int shape as the equipment icon wrappers.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnClickTreasureIcon(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnHardPressTreasureIcon(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		// Same conversion as OnClickTreasureIcon, routed to the hard-press method.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnHardPressTreasureIcon(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnClickGemIcon(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		// Takes an int, unlike OnClickGems below, which takes nothing but the pane.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnClickGemIcon(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnClickQuickStrengthen(System.IntPtr L) {
		// Pane only; the effect that follows a quick strengthen is exposed separately as
		// PlayEquipmentQuickStrengthenSuccessEffect.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		obj.OnClickQuickStrengthen();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnClickGems(System.IntPtr L) {
		// Pane only, distinct from OnClickGemIcon, which needs a number.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		obj.OnClickGems();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnClickBtnOnKeyPutOn(System.IntPtr L) {
		// Scripts must use the name registered in regs, which differs from the btnOneKeyPutOn
		// field name.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		obj.OnClickBtnOnKeyPutOn();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnClickBtnOnKeyPutOff(System.IntPtr L) {
		// Pane only, mirroring OnClickBtnOnKeyPutOn.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		obj.OnClickBtnOnKeyPutOff();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnClickHeroModel(System.IntPtr L) {
		// Pane only.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		obj.OnClickHeroModel();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshSelectedHero(System.IntPtr L) {
		// Four slots: the pane, a DataHero at 2, an int at 3 and a TroopDataProvider at 4, read in
		// that order and passed positionally, so swapped Lua arguments reach the wrong parameters;
		// both objects come through GetNetObject as plain .NET objects.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		// Truncated like the icon indices, so 3.0 and 3.7 both pass 3.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.TroopDataProvider arg2 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.TroopDataProvider));
		obj.RefreshSelectedHero(arg0, arg1, arg2);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshHeroModelBySuperWeapon(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		// Pane only.
		obj.RefreshHeroModelBySuperWeapon();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshHeroDetailPane(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		// Pane only.
		obj.RefreshHeroDetailPane();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayEquipmentQuickStrengthenSuccessEffect(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		// Slot 2 has to be a .NET List<int> that Lua already holds as userdata; this wrapper does
		// no conversion from a Lua table of numbers.
		System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
		obj.PlayEquipmentQuickStrengthenSuccessEffect(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PreloadBeforeShow(System.IntPtr L) {
		// Static method, so no pane is read: the IList of bundle load operations is at slot 1 and
		// the count is 1. Lua must call it with a dot,
		// FF.Game.GUIHeroTroopInfoPane.PreloadBeforeShow(list), because a colon call adds the
		// class table and makes the count 2.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
		CALTAVIA.Game.GUIHeroTroopInfoPane.PreloadBeforeShow(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FillHeroInfoWithOldData(System.IntPtr L) {
		// Slot 2 is a TroopModifyAttrTracker and slot 3 an int; this wrapper and
		// FillHeroInfoWithNewData read the same arguments and differ only in which pane method
		// they call.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		CALTAVIA.Game.TroopModifyAttrTracker arg0 = (CALTAVIA.Game.TroopModifyAttrTracker)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Game.TroopModifyAttrTracker));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.FillHeroInfoWithOldData(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FillHeroInfoWithNewData(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		CALTAVIA.Game.TroopModifyAttrTracker arg0 = (CALTAVIA.Game.TroopModifyAttrTracker)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Game.TroopModifyAttrTracker));
		// Same truncating int conversion as FillHeroInfoWithOldData.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.FillHeroInfoWithNewData(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetButton(System.IntPtr L) {
		// Takes a string and an int after the pane, and is one of the few wrappers that returns a
		// value.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		// GetLuaString reads the name from slot 2 before the number in slot 3 is read.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.GameObject o = obj.GetButton(arg0, arg1);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		// One value, the GameObject found by the pane, is returned to Lua.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TutorialClickSuperWeaponSlot(System.IntPtr L) {
		// Pane only.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroopInfoPane obj = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopInfoPane");
		obj.TutorialClickSuperWeaponSlot();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Backs the __eq entry; both operands use as, so anything that is not a UnityEngine.Object
		// becomes null.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object's overloaded == is used, so a destroyed Unity object compares equal
		// to null, and two operands that are not Unity objects both become null and compare true.
		bool o = arg0 == arg1;
		// The bool is pushed and 1 is returned, so Lua's == gets a single result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
