/*
 * Exposes CALTAVIA.Game.GUIHeroTroop to Lua scripts under the name FF.Game.GUIHeroTroop. Register
 * builds tables of method and field callbacks and hands them to LuaScriptMgr.RegisterLib; from
 * then on, Lua calls land in the static callbacks below. Each callback reads its arguments from
 * the Lua stack, converts them to .NET values and forwards them to the component or to its static
 * members. It then pushes any result back and returns how many values it pushed. Instance members
 * expect the component in stack slot 1, so Lua calls them with colon syntax, while static members
 * read their arguments from slot 1 onward.
 */
using LuaInterface;

public class FF_Game_GUIHeroTroopWrap
{
	public static void Register(System.IntPtr L)
	{
		// Maps Lua-visible names to callbacks. The three suffixed GetEquipmentIconGameObject
		// entries let a script pick one overload directly by name and skip the runtime type checks
		// done under the plain name.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("RefreshTroopIndicators", RefreshTroopIndicators),
			new LuaMethod("SaveAllAttributes", SaveAllAttributes),
			new LuaMethod("CheckAndPlayFlyAttr", CheckAndPlayFlyAttr),
			new LuaMethod("FillHeroInfoWithOldData", FillHeroInfoWithOldData),
			new LuaMethod("FillHeroInfoWithNewData", FillHeroInfoWithNewData),
			new LuaMethod("PlayFlyTextAnimation", PlayFlyTextAnimation),
			new LuaMethod("GetEquipmentIconGameObject", GetEquipmentIconGameObject),
			new LuaMethod("GetButton", GetButton),
			new LuaMethod("DoTutorialStep", DoTutorialStep),
			new LuaMethod("GetEquipmentIconGameObject__Int32_GameObjectArray", GetEquipmentIconGameObject__Int32_GameObjectArray),
			new LuaMethod("GetEquipmentIconGameObject__Int32_GUIViewArray", GetEquipmentIconGameObject__Int32_GUIViewArray),
			new LuaMethod("GetEquipmentIconGameObject__Int32_UIUnifiedIconArray", GetEquipmentIconGameObject__Int32_UIUnifiedIconArray),
			new LuaMethod("New", _CreateFF_Game_GUIHeroTroop),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter: reads push the current value, and writes
		// replace it on the object. IsDestinyWillActive is static on the C# side, so it is shared
		// by every instance rather than stored per object.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("subNodes", get_subNodes, set_subNodes),
			new LuaField("heroDisplay", get_heroDisplay, set_heroDisplay),
			new LuaField("heroIcons", get_heroIcons, set_heroIcons),
			new LuaField("btnHeroAssist", get_btnHeroAssist, set_btnHeroAssist),
			new LuaField("assists_indicator", get_assists_indicator, set_assists_indicator),
			new LuaField("btnHeroInfo", get_btnHeroInfo, set_btnHeroInfo),
			new LuaField("infoPane", get_infoPane, set_infoPane),
			new LuaField("IsDestinyWillActive", get_IsDestinyWillActive, set_IsDestinyWillActive),
		};

		// The Lua name and the .NET type differ. Scripts must use FF.Game.GUIHeroTroop, while
		// GetClassType reports CALTAVIA.Game.GUIHeroTroop.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIHeroTroop", typeof(CALTAVIA.Game.GUIHeroTroop), methods, fields, typeof(CALTAVIA.Unity.GUIFlyAttrWnd));
	}

	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	private static System.Type classType = typeof(CALTAVIA.Game.GUIHeroTroop);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_Game_GUIHeroTroop(System.IntPtr L)
	{
		// Scripts cannot create instances through New and must obtain an existing GUIHeroTroop
		// from other bound code. Every call to New raises a Lua error carrying this message.
		LuaDLL.luaL_error(L, "FF.Game.GUIHeroTroop class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the System.Type itself, not an instance, as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_subNodes(System.IntPtr L)
	{
		// Slot 1 holds the target. The cast lets null through to the check below, but a value of
		// any other type makes the cast throw InvalidCastException before the check runs. The
		// other instance getters and setters follow the same pattern.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "subNodes");

		// Arrays go through PushArray rather than Push, as heroIcons does too. Returning 1 tells
		// Lua that one result was pushed.
		LuaScriptMgr.PushArray(L, obj.subNodes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroDisplay(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "heroDisplay");

		LuaScriptMgr.Push(L, obj.heroDisplay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroIcons(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "heroIcons");

		LuaScriptMgr.PushArray(L, obj.heroIcons);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_btnHeroAssist(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "btnHeroAssist");

		LuaScriptMgr.Push(L, obj.btnHeroAssist);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_assists_indicator(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "assists_indicator");

		LuaScriptMgr.Push(L, obj.assists_indicator);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_btnHeroInfo(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "btnHeroInfo");

		LuaScriptMgr.Push(L, obj.btnHeroInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_infoPane(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "infoPane");

		LuaScriptMgr.Push(L, obj.infoPane);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDestinyWillActive(System.IntPtr L)
	{
		// Static member: no target is read or checked, so the value is the same whichever object
		// the field is read through.
		LuaScriptMgr.Push(L, CALTAVIA.Game.GUIHeroTroop.IsDestinyWillActive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_subNodes(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "subNodes");

		// Slot 3 carries the new value, while slot 1 is the target, as in the getters. The whole
		// array reference is replaced. Setters push nothing, hence they return 0.
		obj.subNodes = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroDisplay(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "heroDisplay");

		// Unity components are converted with GetUnityObject against the field's exact type, here
		// Collider; the GameObject, UINewIndicator and info-pane setters do the same with their
		// own types.
		obj.heroDisplay = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Collider));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroIcons(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "heroIcons");

		obj.heroIcons = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_btnHeroAssist(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "btnHeroAssist");

		obj.btnHeroAssist = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_assists_indicator(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "assists_indicator");

		obj.assists_indicator = (CALTAVIA.Game.UINewIndicator)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.UINewIndicator));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_btnHeroInfo(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "btnHeroInfo");

		obj.btnHeroInfo = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_infoPane(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "infoPane");

		obj.infoPane = (CALTAVIA.Game.GUIHeroTroopInfoPane)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIHeroTroopInfoPane));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsDestinyWillActive(System.IntPtr L)
	{
		// Writes the shared static flag. Slot 1 is ignored, so assigning through any instance
		// changes the value for all of them.
		CALTAVIA.Game.GUIHeroTroop.IsDestinyWillActive = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshTroopIndicators(System.IntPtr L)
	{
		// Two slots are expected: the component as self (a colon call) and a boolean.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroop");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.RefreshTroopIndicators(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveAllAttributes(System.IntPtr L)
	{
		// Zero arguments are expected because the method is static, so Lua must call it with dot
		// syntax; a colon call would pass the object as an extra argument and fail this count.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.GUIHeroTroop.SaveAllAttributes();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckAndPlayFlyAttr(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroop");
		// EquipQuickStrengthen is fetched with GetNetObject, the accessor used for plain .NET
		// objects, rather than the Unity object accessor used for components.
		CALTAVIA.Game.TroopModifyAttrTracker.EquipQuickStrengthen arg0 = (CALTAVIA.Game.TroopModifyAttrTracker.EquipQuickStrengthen)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Game.TroopModifyAttrTracker.EquipQuickStrengthen));
		obj.CheckAndPlayFlyAttr(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillHeroInfoWithOldData(System.IntPtr L)
	{
		// Only self is passed; nothing else is read from Lua. FillHeroInfoWithNewData below has
		// the same shape.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroop");
		obj.FillHeroInfoWithOldData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillHeroInfoWithNewData(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroop");
		obj.FillHeroInfoWithNewData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayFlyTextAnimation(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static counterpart of CheckAndPlayFlyAttr. The argument sits in slot 1 because there is
		// no self, so this method also needs dot syntax.
		CALTAVIA.Game.TroopModifyAttrTracker.EquipQuickStrengthen arg0 = (CALTAVIA.Game.TroopModifyAttrTracker.EquipQuickStrengthen)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Game.TroopModifyAttrTracker.EquipQuickStrengthen));
		CALTAVIA.Game.GUIHeroTroop.PlayFlyTextAnimation(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentIconGameObject__Int32_GameObjectArray(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroop");
		// The int cast truncates the Lua number toward zero; for example, 2.9 becomes 2 and -1.5
		// becomes -1. The same holds for every other numeric argument here.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.GameObject[] arg1 = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 3);
		UnityEngine.GameObject o = obj.GetEquipmentIconGameObject(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentIconGameObject(System.IntPtr L)
	{
		// Dispatches on argument count and types; only three-argument calls are accepted.
		int count = LuaDLL.lua_gettop(L);

		// Branches are tried in order: UIUnifiedIcon[], then GUIView[], then GameObject[]. The
		// first branch whose CheckTypes passes wins, so reordering the branches can change which
		// overload an argument matching more than one check reaches.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIHeroTroop), typeof(int), typeof(CALTAVIA.Game.UIUnifiedIcon[])))
		{
			CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroop");
			// lua_tonumber is used here once CheckTypes has accepted slot 2 as an int, whereas the
			// explicitly named overload entries read it with GetNumber.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			CALTAVIA.Game.UIUnifiedIcon[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.Game.UIUnifiedIcon>(L, 3);
			UnityEngine.GameObject o = obj.GetEquipmentIconGameObject(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIHeroTroop), typeof(int), typeof(CALTAVIA.Unity.GUIView[])))
		{
			CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroop");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			CALTAVIA.Unity.GUIView[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.Unity.GUIView>(L, 3);
			UnityEngine.GameObject o = obj.GetEquipmentIconGameObject(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIHeroTroop), typeof(int), typeof(UnityEngine.GameObject[])))
		{
			CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroop");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			UnityEngine.GameObject[] arg1 = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 3);
			UnityEngine.GameObject o = obj.GetEquipmentIconGameObject(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Reached for any other argument count, or when none of the three array types matched
			// slot 3.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIHeroTroop.GetEquipmentIconGameObject");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentIconGameObject__Int32_GUIViewArray(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroop");
		// Unlike the plain GetEquipmentIconGameObject, no type check runs on slot 3 here; the
		// caller has already chosen the GUIView[] overload by name.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.GUIView[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.Unity.GUIView>(L, 3);
		UnityEngine.GameObject o = obj.GetEquipmentIconGameObject(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentIconGameObject__Int32_UIUnifiedIconArray(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroop");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.UIUnifiedIcon[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.Game.UIUnifiedIcon>(L, 3);
		UnityEngine.GameObject o = obj.GetEquipmentIconGameObject(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetButton(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroop");
		// A string and an integer follow self, and the integer is truncated like the other numeric
		// arguments.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.GameObject o = obj.GetButton(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoTutorialStep(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroTroop obj = (CALTAVIA.Game.GUIHeroTroop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroop");
		// Same argument shape as GetButton, but nothing is returned to Lua.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.DoTutorialStep(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts turn any value that is not a UnityEngine.Object into null, so two such
		// values compare as true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, under which a destroyed object also equals
		// null. As a result, a destroyed component compares equal to a nil or non-Unity operand.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
