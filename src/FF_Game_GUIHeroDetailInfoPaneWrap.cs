/// <summary>
/// Exposes the Unity component CALTAVIA.Game.GUIHeroDetailInfoPane to Lua scripts under the name
/// FF.Game.GUIHeroDetailInfoPane. Register builds one table of callable methods and one of field
/// getter/setter pairs, then hands both, with the .NET type and the CALTAVIA.Unity.GUIWindow base
/// type, to LuaScriptMgr.RegisterLib. Each static callback follows the Lua C-function convention:
/// it reads arguments from the Lua stack at L, calls into the pane, pushes any result and returns
/// how many values it pushed. Instance callbacks expect the pane at stack index 1, while the static
/// pane methods ScrollToSpecific and GetLabelWorldPosition read their own arguments from index 1.
/// The only state is classType, which GetClassType hands back to Lua.
/// </summary>
public class FF_Game_GUIHeroDetailInfoPaneWrap
{
	/// <summary>
	/// Must run once against a live Lua state before any script touches
	/// FF.Game.GUIHeroDetailInfoPane, since until then none of the names below resolve. Adding a
	/// member to the pane needs a matching callback here and an entry in one of the two arrays, or
	/// Lua will not see it.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name Lua uses with the callback that serves it. New is wired to a
		// callback that only raises an error, and __eq replaces Lua's default equality, which
		// would compare the wrapping userdata rather than the Unity objects inside them.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ResetData", new LuaInterface.LuaCSFunction(ResetData)),
			new LuaMethod("ClearAllIcons", new LuaInterface.LuaCSFunction(ClearAllIcons)),
			new LuaMethod("EnableClickZone", new LuaInterface.LuaCSFunction(EnableClickZone)),
			new LuaMethod("RefreshHeroInfo", new LuaInterface.LuaCSFunction(RefreshHeroInfo)),
			new LuaMethod("RefreshFashionInfo", new LuaInterface.LuaCSFunction(RefreshFashionInfo)),
			new LuaMethod("ScrollToTop", new LuaInterface.LuaCSFunction(ScrollToTop)),
			new LuaMethod("ScrollToSpecific", new LuaInterface.LuaCSFunction(ScrollToSpecific)),
			new LuaMethod("FillHeroInfoWithOldData", new LuaInterface.LuaCSFunction(FillHeroInfoWithOldData)),
			new LuaMethod("FillHeroInfoWithNewData", new LuaInterface.LuaCSFunction(FillHeroInfoWithNewData)),
			new LuaMethod("GetLabelWorldPosition", new LuaInterface.LuaCSFunction(GetLabelWorldPosition)),
			new LuaMethod("GetCurrentDataHero", new LuaInterface.LuaCSFunction(GetCurrentDataHero)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateFF_Game_GUIHeroDetailInfoPane)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq)),
		};
		
		// Each field gets a getter and a setter, so Lua can both read and reassign every listed
		// member. Getters read the pane from stack index 1, and setters read the new value from
		// index 3, which follows the (object, key, value) argument order Lua uses for field
		// assignment.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("fashionAttrs", new LuaInterface.LuaCSFunction(get_fashionAttrs), new LuaInterface.LuaCSFunction(set_fashionAttrs)),
			new LuaField("layout", new LuaInterface.LuaCSFunction(get_layout), new LuaInterface.LuaCSFunction(set_layout)),
			new LuaField("hero_talent", new LuaInterface.LuaCSFunction(get_hero_talent), new LuaInterface.LuaCSFunction(set_hero_talent)),
			new LuaField("hero_relation", new LuaInterface.LuaCSFunction(get_hero_relation), new LuaInterface.LuaCSFunction(set_hero_relation)),
			new LuaField("hero_relation_simple", new LuaInterface.LuaCSFunction(get_hero_relation_simple), new LuaInterface.LuaCSFunction(set_hero_relation_simple)),
			new LuaField("HeroDetailAttrButton", new LuaInterface.LuaCSFunction(get_HeroDetailAttrButton), new LuaInterface.LuaCSFunction(set_HeroDetailAttrButton)),
			new LuaField("HeroDetailAttrDisplay", new LuaInterface.LuaCSFunction(get_HeroDetailAttrDisplay), new LuaInterface.LuaCSFunction(set_HeroDetailAttrDisplay)),
			new LuaField("hero_fight_power", new LuaInterface.LuaCSFunction(get_hero_fight_power), new LuaInterface.LuaCSFunction(set_hero_fight_power)),
			new LuaField("hero_potential_name", new LuaInterface.LuaCSFunction(get_hero_potential_name), new LuaInterface.LuaCSFunction(set_hero_potential_name)),
			new LuaField("hero_potential_value", new LuaInterface.LuaCSFunction(get_hero_potential_value), new LuaInterface.LuaCSFunction(set_hero_potential_value)),
			new LuaField("hero_lv", new LuaInterface.LuaCSFunction(get_hero_lv), new LuaInterface.LuaCSFunction(set_hero_lv)),
			new LuaField("hero_desc", new LuaInterface.LuaCSFunction(get_hero_desc), new LuaInterface.LuaCSFunction(set_hero_desc)),
			new LuaField("hero_grade", new LuaInterface.LuaCSFunction(get_hero_grade), new LuaInterface.LuaCSFunction(set_hero_grade)),
			new LuaField("hero_qualification", new LuaInterface.LuaCSFunction(get_hero_qualification), new LuaInterface.LuaCSFunction(set_hero_qualification)),
			new LuaField("leader_skill_title", new LuaInterface.LuaCSFunction(get_leader_skill_title), new LuaInterface.LuaCSFunction(set_leader_skill_title)),
			new LuaField("leader_skill_desc", new LuaInterface.LuaCSFunction(get_leader_skill_desc), new LuaInterface.LuaCSFunction(set_leader_skill_desc)),
			new LuaField("attr_val", new LuaInterface.LuaCSFunction(get_attr_val), new LuaInterface.LuaCSFunction(set_attr_val)),
			new LuaField("attr_name", new LuaInterface.LuaCSFunction(get_attr_name), new LuaInterface.LuaCSFunction(set_attr_name)),
			new LuaField("ClickZoneAttribute", new LuaInterface.LuaCSFunction(get_ClickZoneAttribute), new LuaInterface.LuaCSFunction(set_ClickZoneAttribute)),
			new LuaField("ClickZoneRelation", new LuaInterface.LuaCSFunction(get_ClickZoneRelation), new LuaInterface.LuaCSFunction(set_ClickZoneRelation)),
			new LuaField("hero_skill", new LuaInterface.LuaCSFunction(get_hero_skill), new LuaInterface.LuaCSFunction(set_hero_skill)),
			new LuaField("hero_destiny", new LuaInterface.LuaCSFunction(get_hero_destiny), new LuaInterface.LuaCSFunction(set_hero_destiny)),
			new LuaField("subInfo", new LuaInterface.LuaCSFunction(get_subInfo), new LuaInterface.LuaCSFunction(set_subInfo)),
			new LuaField("heroRelationPoint", new LuaInterface.LuaCSFunction(get_heroRelationPoint), new LuaInterface.LuaCSFunction(set_heroRelationPoint)),
			new LuaField("superweaponPoint", new LuaInterface.LuaCSFunction(get_superweaponPoint), new LuaInterface.LuaCSFunction(set_superweaponPoint)),
		};

		// The Lua-side name, the .NET type and the GUIWindow base type all go to RegisterLib
		// together. The Lua-side name must match the string passed to GetUnityObjectSelf in every
		// method wrapper below.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIHeroDetailInfoPane", typeof(CALTAVIA.Game.GUIHeroDetailInfoPane), regs, fields, typeof(CALTAVIA.Unity.GUIWindow));
	}
	
	/// <summary>
	/// Lua scripts cannot build a pane, so this callback serves New only to raise a Lua error
	/// naming the class.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateFF_Game_GUIHeroDetailInfoPane(System.IntPtr L)
	{
		// luaL_error raises the error and does not return normally, so the return below is there
		// only to satisfy the C# signature.
		LuaInterface.LuaDLL.luaL_error(L, "FF.Game.GUIHeroDetailInfoPane class does not have a constructor function");
		return 0;
	}
	
	/// <summary>
	/// Lets Lua scripts get the System.Type of the wrapped pane, for example to compare types or to
	/// pass the type back into C# calls.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached classType field, so one value goes on the stack and the callback
		// returns 1.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	/// <summary>
	/// Getter for fashionAttrs. Stack index 1 holds the pane that Lua indexed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_fashionAttrs(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A plain cast, so if index 1 holds some other kind of object this line throws
		// InvalidCastException before the null check runs.
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		// The cast to UnityEngine.Object makes this comparison use Unity's overloaded ==, so a
		// pane that is destroyed on the native side also counts as null here, not only a missing
		// reference.
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "fashionAttrs");
		
		// fashionAttrs is pushed with PushObject rather than the UnityEngine.Object overload used
		// by most getters, matching its setter, which reads the value with GetNetObject rather
		// than GetUnityObject.
		LuaScriptMgr.PushObject(L, obj.fashionAttrs);
		return 1;
	}
	
	/// <summary>
	/// Getter for layout. It follows the same pattern as every getter here: fetch self from index
	/// 1, check it with Unity's null semantics, push one value, return 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_layout(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "layout");
		
		// The cast picks LuaScriptMgr's UnityEngine.Object overload of Push for the VerticalLayout
		// component, so Lua receives it as a Unity object.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.layout);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_talent(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_talent");
		
		// hero_talent is a TableLayout component, per its setter, so it takes the same
		// Unity-object push as layout.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.hero_talent);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_relation(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_relation");
		
		// hero_relation is a DataSetLayout, and hero_relation_simple below is a GridLayout. Both
		// go through the Unity-object path.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.hero_relation);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_relation_simple(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_relation_simple");
		
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.hero_relation_simple);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HeroDetailAttrButton(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "HeroDetailAttrButton");
		
		// HeroDetailAttrButton holds a UnityEngine.Collider, which is still a UnityEngine.Object,
		// so the same cast-and-push applies.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.HeroDetailAttrButton);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HeroDetailAttrDisplay(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "HeroDetailAttrDisplay");
		
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.HeroDetailAttrDisplay);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_fight_power(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_fight_power");
		
		// hero_fight_power and the other single-label fields that follow are UILabel components,
		// per their setters.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.hero_fight_power);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_potential_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_potential_name");
		
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.hero_potential_name);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_potential_value(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_potential_value");
		
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.hero_potential_value);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_lv(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_lv");
		
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.hero_lv);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_desc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_desc");
		
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.hero_desc);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_grade(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_grade");
		
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.hero_grade);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_qualification(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_qualification");
		
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.hero_qualification);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_leader_skill_title(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "leader_skill_title");
		
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.leader_skill_title);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_leader_skill_desc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "leader_skill_desc");
		
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.leader_skill_desc);
		return 1;
	}
	
	/// <summary>
	/// Getter for attr_val, one of three array fields along with attr_name and hero_skill.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_attr_val(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "attr_val");
		
		// The field is pushed with PushArray, not Push, so Lua receives the whole UILabel array.
		// Its setter reads the array back with GetArrayObject<UILabel>.
		LuaScriptMgr.PushArray(L, obj.attr_val);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_attr_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "attr_name");
		
		// attr_name is also a UILabel array. Lua code that pairs names with values by position
		// depends on attr_name and attr_val lining up, which nothing in this wrapper checks.
		LuaScriptMgr.PushArray(L, obj.attr_name);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ClickZoneAttribute(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "ClickZoneAttribute");
		
		// ClickZoneAttribute and ClickZoneRelation hold whole GameObjects rather than components,
		// as their setters show.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.ClickZoneAttribute);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ClickZoneRelation(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "ClickZoneRelation");
		
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.ClickZoneRelation);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_skill(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_skill");
		
		// hero_skill is a UIUnifiedIcon array, so it takes the PushArray path like attr_val.
		LuaScriptMgr.PushArray(L, obj.hero_skill);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_destiny(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_destiny");
		
		// hero_destiny is a single GUIHeroDestinyDisplay component pushed as a Unity object.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.hero_destiny);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_subInfo(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "subInfo");
		
		// subInfo has the nested .NET type GUIHeroDetailInfoPane.SubInfo, read in its setter with
		// GetNetObject, so like fashionAttrs it is pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.subInfo);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_heroRelationPoint(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "heroRelationPoint");
		
		// heroRelationPoint and superweaponPoint hold Transforms, per their setters.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.heroRelationPoint);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_superweaponPoint(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "superweaponPoint");
		
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.superweaponPoint);
		return 1;
	}
	
	/// <summary>
	/// Setter for fashionAttrs. Lua passes the pane at index 1, the field name at index 2 and the
	/// new value at index 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_fashionAttrs(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "fashionAttrs");
		
		// GetNetObject is asked for GUIHeroFashionAttrDisplay, so the value must be that .NET
		// type. The callback returns 0 because an assignment gives Lua no result.
		obj.fashionAttrs = (CALTAVIA.Game.GUIHeroFashionAttrDisplay)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.GUIHeroFashionAttrDisplay));
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_layout(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "layout");
		
		// Component fields use GetUnityObject with the target type, and the result is cast to that
		// same type before it is stored.
		obj.layout = (CALTAVIA.Unity.VerticalLayout)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Unity.VerticalLayout));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_talent(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_talent");
		
		obj.hero_talent = (CALTAVIA.Unity.TableLayout)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Unity.TableLayout));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_relation(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_relation");
		
		obj.hero_relation = (CALTAVIA.Unity.DataSetLayout)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Unity.DataSetLayout));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_relation_simple(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_relation_simple");
		
		obj.hero_relation_simple = (CALTAVIA.Unity.GridLayout)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Unity.GridLayout));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HeroDetailAttrButton(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "HeroDetailAttrButton");
		
		// The requested type is UnityEngine.Collider, so Lua must pass a Collider here, not the
		// GameObject that holds it.
		obj.HeroDetailAttrButton = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Collider));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HeroDetailAttrDisplay(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "HeroDetailAttrDisplay");
		
		obj.HeroDetailAttrDisplay = (CALTAVIA.Game.GUIHeroDetailAttrDisplay)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIHeroDetailAttrDisplay));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_fight_power(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_fight_power");
		
		// Each UILabel field below is set the same way and differs only in the member it writes.
		obj.hero_fight_power = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_potential_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_potential_name");
		
		obj.hero_potential_name = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_potential_value(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_potential_value");
		
		obj.hero_potential_value = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_lv(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_lv");
		
		obj.hero_lv = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_desc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_desc");
		
		obj.hero_desc = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_grade(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_grade");
		
		obj.hero_grade = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_qualification(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_qualification");
		
		obj.hero_qualification = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_leader_skill_title(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "leader_skill_title");
		
		obj.leader_skill_title = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_leader_skill_desc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "leader_skill_desc");
		
		obj.leader_skill_desc = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_attr_val(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "attr_val");
		
		// For array fields the generic GetArrayObject<UILabel> reads the value at index 3 and
		// converts it to the typed array that the field holds, so Lua cannot just pass a single
		// label.
		obj.attr_val = LuaScriptMgr.GetArrayObject<UILabel>(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_attr_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "attr_name");
		
		obj.attr_name = LuaScriptMgr.GetArrayObject<UILabel>(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ClickZoneAttribute(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "ClickZoneAttribute");
		
		// Takes a GameObject, unlike HeroDetailAttrButton, which takes a Collider.
		obj.ClickZoneAttribute = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ClickZoneRelation(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "ClickZoneRelation");
		
		obj.ClickZoneRelation = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_skill(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_skill");
		
		// The element type is UIUnifiedIcon, which matches what get_hero_skill pushes back with
		// PushArray.
		obj.hero_skill = LuaScriptMgr.GetArrayObject<CALTAVIA.Game.UIUnifiedIcon>(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_destiny(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "hero_destiny");
		
		obj.hero_destiny = (CALTAVIA.Game.GUIHeroDestinyDisplay)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIHeroDestinyDisplay));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_subInfo(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "subInfo");
		
		// The value is fetched as the nested type GUIHeroDetailInfoPane.SubInfo through
		// GetNetObject, the same non-Unity path used by set_fashionAttrs.
		obj.subInfo = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo));
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_heroRelationPoint(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "heroRelationPoint");
		
		// heroRelationPoint and superweaponPoint take Transforms, so Lua must pass the transform
		// component rather than its GameObject.
		obj.heroRelationPoint = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_superweaponPoint(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)o;
		
		if ((UnityEngine.Object)obj == (UnityEngine.Object)null) LuaScriptMgr.NilTargetError(L, "superweaponPoint");
		
		obj.superweaponPoint = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
	}
	
	/// <summary>
	/// Method wrappers differ from the field callbacks: they check the argument count first and
	/// fetch self with GetUnityObjectSelf, which is also given the Lua class name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ResetData(System.IntPtr L)
	{
		// The count includes self, so 1 here means a call with no other arguments, such as
		// pane:ResetData().
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane");
		obj.ResetData();
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearAllIcons(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// ClearAllIcons takes no arguments beyond self, so it has the same shape as ResetData.
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane");
		obj.ClearAllIcons();
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int EnableClickZone(System.IntPtr L)
	{
		// Two arguments: self plus one boolean.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane");
		// The flag comes from index 2 as a Lua boolean and is passed straight through to the pane.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.EnableClickZone(arg0);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshHeroInfo(System.IntPtr L)
	{
		// Three arguments: self, the hero data at index 2 and a boolean at index 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane");
		// The hero is fetched as a plain .NET object of type CALTAVIA.DataHero, not through the
		// Unity-object path.
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.RefreshHeroInfo(arg0, arg1);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshFashionInfo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane");
		// The fashion data comes from index 2 as a .NET object of type CALTAVIA.DataHeroFashion.
		CALTAVIA.DataHeroFashion arg0 = (CALTAVIA.DataHeroFashion)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHeroFashion));
		obj.RefreshFashionInfo(arg0);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ScrollToTop(System.IntPtr L)
	{
		// ScrollToTop needs only self.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane");
		obj.ScrollToTop();
		return 0;
	}
	
	/// <summary>
	/// ScrollToSpecific is static on the pane, so no self is fetched. Lua calls it through the
	/// class, with the flag as the only argument.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ScrollToSpecific(System.IntPtr L)
	{
		// The count is 1 because the flag alone is on the stack. Calling it with method syntax,
		// pane:ScrollToSpecific(flag), would add the pane and fail this check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua numbers arrive as doubles and are converted to the SubInfoFlag enum. C# truncates
		// toward zero, so 2.7 becomes 2, and a number that matches no named flag is still passed
		// through.
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfoFlag arg0 = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfoFlag)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.ScrollToSpecific(arg0);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FillHeroInfoWithOldData(System.IntPtr L)
	{
		// Self, then a TroopModifyAttrTracker at index 2 and an integer at index 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane");
		CALTAVIA.Game.TroopModifyAttrTracker arg0 = (CALTAVIA.Game.TroopModifyAttrTracker)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Game.TroopModifyAttrTracker));
		// The integer is cast from the Lua double, so a fractional argument such as 3.9 is
		// truncated to 3.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.FillHeroInfoWithOldData(arg0, arg1);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FillHeroInfoWithNewData(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane");
		// FillHeroInfoWithNewData unpacks its arguments exactly like FillHeroInfoWithOldData and
		// differs only in the pane method it calls.
		CALTAVIA.Game.TroopModifyAttrTracker arg0 = (CALTAVIA.Game.TroopModifyAttrTracker)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Game.TroopModifyAttrTracker));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.FillHeroInfoWithNewData(arg0, arg1);
		return 0;
	}
	
	/// <summary>
	/// GetLabelWorldPosition is also static on the pane, so index 1 holds its first real argument
	/// rather than a pane.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLabelWorldPosition(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The LabelPosition enum comes in as a number from index 1 and the integer from index 2,
		// both truncated from the Lua double.
		CALTAVIA.LabelPosition arg0 = (CALTAVIA.LabelPosition)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Vector3 o = CALTAVIA.Game.GUIHeroDetailInfoPane.GetLabelWorldPosition(arg0,arg1);
		// The Vector3 result is pushed as one value, so the callback returns 1.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Returns the hero data currently held by the pane back to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurrentDataHero(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane obj = (CALTAVIA.Game.GUIHeroDetailInfoPane)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane");
		CALTAVIA.DataHero o = obj.GetCurrentDataHero();
		// The DataHero goes back through PushObject, the counterpart of the GetNetObject call that
		// reads one in RefreshHeroInfo.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Handles Lua's == between two wrapped values so the comparison uses Unity's object equality.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" cast turns any value that is not a UnityEngine.Object into null instead of
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == is used here, so a destroyed object equals null, and two values
		// that both fell to null in the casts above compare true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The static Type of the wrapped pane, which GetClassType pushes to Lua.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.GUIHeroDetailInfoPane);
}
