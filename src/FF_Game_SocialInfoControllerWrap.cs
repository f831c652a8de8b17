/*
 * Binds CALTAVIA.Game.SocialInfoController to Lua as FF.Game.SocialInfoController, with instance
 * methods, one read-only list field and a zero-argument constructor. Register gives
 * LuaScriptMgr.RegisterLib the methods, the field accessor, the .NET type, and
 * Singleton<SocialInfoController> as the parent type. Each instance method expects the controller
 * itself in stack slot 1, so the counts it checks include that self argument. For example, Show
 * checks for 2 (self plus a menu), while UpdateAll checks for 1. Calls are forwarded straight to
 * the controller, and none of them pushes a result.
 */
using System;
using LuaInterface;

public class FF_Game_SocialInfoControllerWrap {
	static Type classType = typeof(CALTAVIA.Game.SocialInfoController);

	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("Show", Show),
			new LuaMethod("Hide", Hide),
			new LuaMethod("UpdateAll", UpdateAll),
			new LuaMethod("ShowWindow", ShowWindow),
			new LuaMethod("UpdateFlowerRecvNotify", UpdateFlowerRecvNotify),
			new LuaMethod("UpdateFriendGiftRecvNotify", UpdateFriendGiftRecvNotify),
			new LuaMethod("UpdateWeddingCeremonyListRecvNotify", UpdateWeddingCeremonyListRecvNotify),
			new LuaMethod("New", _CreateFF_Game_SocialInfoController),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// The setter slot is null, so SortedInfoButtons can be read from Lua but has no assignment
		// callback.
		LuaField[] fields = new LuaField[]{
			new LuaField("SortedInfoButtons", get_SortedInfoButtons, null),
		};

		// The last argument names the parent type the class is registered under, next to its own
		// type, methods and fields.
		LuaScriptMgr.RegisterLib(L, "FF.Game.SocialInfoController", typeof(CALTAVIA.Game.SocialInfoController), regs, fields, typeof(CALTAVIA.Singleton<CALTAVIA.Game.SocialInfoController>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_SocialInfoController(IntPtr L) {
		// lua_gettop gives the number of arguments Lua passed. Only a count of zero builds a
		// controller, and any argument at all, as in New(1), leads to the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			CALTAVIA.Game.SocialInfoController obj = new CALTAVIA.Game.SocialInfoController();
			// The new instance is handed to Lua, and returning 1 reports it as the one result of
			// New.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else {
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.SocialInfoController.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SortedInfoButtons(IntPtr L) {
		// A field getter receives the indexed object in slot 1. A null value casts to null and
		// goes to NilTargetError with the field name, while an object of another .NET type makes
		// the cast throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.SocialInfoController obj = (CALTAVIA.Game.SocialInfoController)o;
		if (obj == null)LuaScriptMgr.NilTargetError(L, "SortedInfoButtons");
        // The list is pushed with PushList rather than Push, and the getter reports one result.
        LuaScriptMgr.PushList(L, obj.SortedInfoButtons);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Show(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Self comes from slot 1 through GetNetObjectSelf, and the menu from slot 2 through
		// GetUnityObject, because SocialInfoMenu is read as a Unity object.
		CALTAVIA.Game.SocialInfoController obj = (CALTAVIA.Game.SocialInfoController)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.SocialInfoController");
		CALTAVIA.Game.SocialInfoMenu arg0 = (CALTAVIA.Game.SocialInfoMenu)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Game.SocialInfoMenu));
		obj.Show(arg0);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Hide(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.SocialInfoController obj = (CALTAVIA.Game.SocialInfoController)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.SocialInfoController");
		CALTAVIA.Game.SocialInfoMenu arg0 = (CALTAVIA.Game.SocialInfoMenu)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Game.SocialInfoMenu));
		obj.Hide(arg0);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateAll(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.SocialInfoController obj = (CALTAVIA.Game.SocialInfoController)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.SocialInfoController");
		obj.UpdateAll();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowWindow(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.SocialInfoController obj = (CALTAVIA.Game.SocialInfoController)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.SocialInfoController");
		// The button arrives as a Lua number, is truncated to int, and is then cast to
		// SocialButtonName; any int passes that cast, whether or not it names a defined member.
		CALTAVIA.SocialButtonName arg0 = (CALTAVIA.SocialButtonName)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.ShowWindow(arg0);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateFlowerRecvNotify(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.SocialInfoController obj = (CALTAVIA.Game.SocialInfoController)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.SocialInfoController");
		obj.UpdateFlowerRecvNotify();
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateFriendGiftRecvNotify(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.SocialInfoController obj = (CALTAVIA.Game.SocialInfoController)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.SocialInfoController");
		obj.UpdateFriendGiftRecvNotify();
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateWeddingCeremonyListRecvNotify(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.SocialInfoController obj = (CALTAVIA.Game.SocialInfoController)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.SocialInfoController");
		obj.UpdateWeddingCeremonyListRecvNotify();
		return 0;
	}
}
