/*
 * Lets Lua scripts use a UIIcon component as "FF.Game.UIIcon", with GUIView named as its base
 * type. Register lists three display methods, a guard for New, a type lookup, an equality test and
 * four field accessors, then registers them all with RegisterLib. Field callbacks take the target
 * from slot 1, and setters read the value from slot 3. Method callbacks check a fixed argument
 * count, resolve self from slot 1, and fetch non-Unity arguments with GetNetObject or GetVarObject
 * before calling the component.
 */
using System;
using LuaInterface;

public class FF_Game_UIIconWrap {
	public static void Register(System.IntPtr L) {
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("ShowDisplayIcon", ShowDisplayIcon),
			new LuaMethod("ShowData", ShowData),
			new LuaMethod("ShowHeroData", ShowHeroData),
			new LuaMethod("New", _CreateFF_Game_UIIcon),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[] {
			new LuaField("icon", get_icon, set_icon),
			new LuaField("title", get_title, set_title),
			new LuaField("labelCount", get_labelCount, set_labelCount),
			new LuaField("scrollView", get_scrollView, set_scrollView),
		};

		// GUIView is named as the base type passed to RegisterLib with these tables.
		LuaScriptMgr.RegisterLib(L, "FF.Game.UIIcon", typeof(CALTAVIA.Game.UIIcon), regs, fields, typeof(CALTAVIA.Unity.GUIView));
	}

	static Type classType = typeof(CALTAVIA.Game.UIIcon);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_UIIcon(IntPtr L) {
		// New always raises a Lua error, so Lua cannot construct a UIIcon through this wrapper.
		LuaDLL.luaL_error(L, "FF.Game.UIIcon class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIcon obj = (CALTAVIA.Game.UIIcon)o;

		// Unity's overloaded == treats a destroyed component as null, so this check also catches
		// one.
		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "icon");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_title(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIcon obj = (CALTAVIA.Game.UIIcon)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "title");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.title);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_labelCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIcon obj = (CALTAVIA.Game.UIIcon)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "labelCount");
		// labelCount is a UILabel, so Lua gets the label object, not a number.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.labelCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_scrollView(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIcon obj = (CALTAVIA.Game.UIIcon)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "scrollView");
		// scrollView holds a UIScrollView reference.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.scrollView);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIcon obj = (CALTAVIA.Game.UIIcon)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "icon");
		// The value is read from slot 3, after the target and the field key.
		obj.icon = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_title(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIcon obj = (CALTAVIA.Game.UIIcon)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "title");
		obj.title = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_labelCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIcon obj = (CALTAVIA.Game.UIIcon)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "labelCount");
		obj.labelCount = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_scrollView(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIcon obj = (CALTAVIA.Game.UIIcon)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "scrollView");
		// The cast fails if the Lua value is not a UIScrollView.
		obj.scrollView = (UIScrollView)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIScrollView));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowDisplayIcon(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIIcon obj = (CALTAVIA.Game.UIIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIcon");
		// GetNetObject fetches slot 2 as an IDisplayIcon, and the cast that follows fails if the
		// value does not implement that interface.
		CALTAVIA.Game.IDisplayIcon arg0 = (CALTAVIA.Game.IDisplayIcon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Game.IDisplayIcon));
		obj.ShowDisplayIcon(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowData(IntPtr L) {
		// Four stack values are needed: self, the data, a string and a flag, in that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIIcon obj = (CALTAVIA.Game.UIIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIcon");
		// GetVarObject takes any Lua value and passes it on as a plain object, so ShowData itself
		// decides how to handle it.
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.ShowData(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowHeroData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIIcon obj = (CALTAVIA.Game.UIIcon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIcon");
		// The hero configuration comes from slot 2 as a ConfHero.
		CALTAVIA.ConfHero arg0 = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfHero));
		obj.ShowHeroData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Non-Unity values turn into null here, so any two of them compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
