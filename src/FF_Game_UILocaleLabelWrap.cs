/*
 * Lets Lua scripts use a UILocaleLabel component as "FF.Game.UILocaleLabel", with UILabel named as
 * its base type. Apart from the New guard, the type lookup and equality, it exposes a single
 * string field, locale, through a getter and setter that take the target from slot 1.
 */
using System;
using LuaInterface;

public class FF_Game_UILocaleLabelWrap {
	public static void Register(System.IntPtr L) {
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("New", _CreateFF_Game_UILocaleLabel),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[] {
			new LuaField("locale", get_locale, set_locale),
		};

		// UILabel is named as the base type passed to RegisterLib.
		LuaScriptMgr.RegisterLib(L, "FF.Game.UILocaleLabel", typeof(CALTAVIA.Game.UILocaleLabel), regs, fields, typeof(UILabel));
	}

	static Type classType = typeof(CALTAVIA.Game.UILocaleLabel);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_UILocaleLabel(IntPtr L) {
		LuaDLL.luaL_error(L, "FF.Game.UILocaleLabel class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_locale(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UILocaleLabel obj = (CALTAVIA.Game.UILocaleLabel)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "locale");
		// locale is a plain string, so it is pushed directly, with no cast to UnityEngine.Object.
		LuaScriptMgr.Push(L, obj.locale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_locale(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UILocaleLabel obj = (CALTAVIA.Game.UILocaleLabel)o;

		if ((UnityEngine.Object)obj == null) LuaScriptMgr.NilTargetError(L, "locale");
		// The new string comes from slot 3, after the target and the field key.
		obj.locale = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// A destroyed label compares equal to null, and so does any non-Unity value.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
