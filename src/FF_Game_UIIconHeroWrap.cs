/*
 * Lets Lua scripts drive a UIIconHero component under the name "FF.Game.UIIconHero". Register
 * builds a table of method callbacks and a table of field getter/setter pairs, then hands both to
 * LuaScriptMgr.RegisterLib with UIIconCommon named as the base type. Each callback reads its
 * arguments from the Lua stack passed as L, forwards them to the matching member of the component,
 * and returns how many values it pushed back. Field accessors take the target from stack slot 1,
 * and setters read the new value from slot 3. Method callbacks check the argument count first,
 * then resolve self from slot 1 before reading slot 2.
 */
using System;
using LuaInterface;

public class FF_Game_UIIconHeroWrap {
	public static void Register(System.IntPtr L) {
		// Lua calls these entries by the names given here. SetHeroLevel chooses an overload at
		// runtime from the argument type, while SetHeroLevel__Int32 and SetHeroLevel__String each
		// bind one overload directly with no type test.
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("SetHeroIconVisible", SetHeroIconVisible),
			new LuaMethod("SetVisible", SetVisible),
			new LuaMethod("SetHeroLevel", SetHeroLevel),
			new LuaMethod("SetVipLevel", SetVipLevel),
			new LuaMethod("SetCountPublic", SetCountPublic),
			new LuaMethod("SetHeroLevel__Int32", SetHeroLevel__Int32),
			new LuaMethod("SetHeroLevel__String", SetHeroLevel__String),
			new LuaMethod("New", _CreateFF_Game_UIIconHero),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a Lua field name with its getter and setter. Renaming an entry changes
		// only the name Lua sees, not the C# member that the callbacks read or write.
		LuaField[] fields = new LuaField[] {
			new LuaField("iconHair", get_iconHair, set_iconHair),
			new LuaField("icon_bg1", get_icon_bg1, set_icon_bg1),
			new LuaField("icon_bg2", get_icon_bg2, set_icon_bg2),
			new LuaField("level", get_level, set_level),
			new LuaField("icon_feature", get_icon_feature, set_icon_feature),
			new LuaField("star", get_star, set_star),
			new LuaField("star_array", get_star_array, set_star_array),
			new LuaField("vipFrame", get_vipFrame, set_vipFrame),
			new LuaField("vipTag", get_vipTag, set_vipTag),
		};

		// The last argument names UIIconCommon as the base type handed to RegisterLib alongside
		// the two tables.
		LuaScriptMgr.RegisterLib(L, "FF.Game.UIIconHero", typeof(CALTAVIA.Game.UIIconHero), regs, fields, typeof(CALTAVIA.Game.UIIconCommon));
	}

	/// <summary>
	/// Cached once and pushed by GetClassType. It is the component's type, not this wrapper's.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.UIIconHero);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_UIIconHero(IntPtr L) {
		// Every call to New ends in a Lua error, so scripts cannot construct this type through
		// this wrapper.
		LuaDLL.luaL_error(L, "FF.Game.UIIconHero class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// One value is pushed, so the callback returns 1.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iconHair(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The direct cast throws InvalidCastException if slot 1 holds a different type; it does
		// not yield null.
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		// Casting to UnityEngine.Object makes the comparison use Unity's overloaded equality. A
		// destroyed component therefore counts as null here, just like a missing one.
		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "iconHair");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.iconHair);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon_bg1(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "icon_bg1");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.icon_bg1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon_bg2(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "icon_bg2");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.icon_bg2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_level(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "level");
		// level holds a UILabel, as its setter shows, so Lua receives the label object rather than
		// a number.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon_feature(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "icon_feature");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.icon_feature);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_star(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "star");
		// star holds a CALTAVIA.Unity.UITransformStatus, not a sprite.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.star);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_star_array(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "star_array");
		// star_array is a UISprite array, so it goes through PushArray rather than Push.
		LuaScriptMgr.PushArray(L, obj.star_array);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vipFrame(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "vipFrame");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.vipFrame);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vipTag(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "vipTag");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.vipTag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iconHair(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "iconHair");
		// The new value comes from slot 3 because a Lua field assignment places the target, key
		// and value on the stack in that order. Slot 2 holds the field name and is ignored.
		obj.iconHair = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon_bg1(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "icon_bg1");
		obj.icon_bg1 = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon_bg2(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "icon_bg2");
		obj.icon_bg2 = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_level(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "level");
		// Unlike most fields here, level expects a UILabel.
		obj.level = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon_feature(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "icon_feature");
		obj.icon_feature = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_star(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "star");
		// star expects a UITransformStatus, and the cast fails for any other component type.
		obj.star = (CALTAVIA.Unity.UITransformStatus)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Unity.UITransformStatus));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_star_array(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "star_array");
		// GetArrayObject<UISprite> turns the Lua value in slot 3 into the sprite array that
		// replaces the old one.
		obj.star_array = LuaScriptMgr.GetArrayObject<UISprite>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vipFrame(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "vipFrame");
		obj.vipFrame = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vipTag(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "vipTag");
		obj.vipTag = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHeroIconVisible(IntPtr L) {
		// Expects two stack values: self in slot 1 and the flag in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconHero");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetHeroIconVisible(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVisible(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconHero");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetVisible(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHeroLevel__Int32(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconHero");
		// The (int) cast truncates toward zero, so 3.9 becomes 3 and -2.5 becomes -2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetHeroLevel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHeroLevel(IntPtr L) {
		// The total number of stack values, self included, is used to pick an overload.
		int count = LuaDLL.lua_gettop(L);

		// Both branches need exactly two values. The string test comes first, so an argument that
		// passes both checks goes to the string overload.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIIconHero), typeof(string))) {
			CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconHero");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			obj.SetHeroLevel(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIIconHero), typeof(int))) {
			CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconHero");
			// Reads the raw number and truncates it; for example, 7.6 sets level 7.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.SetHeroLevel(arg0);
			return 0;
		}
		// Any other argument count or type combination raises a Lua error naming this method.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UIIconHero.SetHeroLevel");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHeroLevel__String(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconHero");
		// Reads slot 2 with GetLuaString without the type test done in SetHeroLevel.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetHeroLevel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVipLevel(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconHero");
		// The VIP level is truncated the same way: 4.5 becomes 4.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetVipLevel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCountPublic(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIIconHero obj = (CALTAVIA.Game.UIIconHero)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconHero");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The count is truncated to an int before being passed to the component.
		obj.SetCountPublic(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Any value that is not a UnityEngine.Object becomes null through "as", so two such values
		// compare equal. Under Unity's ==, a destroyed component also equals null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
