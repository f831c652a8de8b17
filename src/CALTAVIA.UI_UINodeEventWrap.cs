/*
 * Exposes UINodeEvent to Lua as FF.Unity.UINodeEvent, registered with EventBase as its base type.
 * Scripts can build an event from a string and a value of any type, read three constant event-name
 * strings, and dispatch the event to a listener.
 */
using System;
using LuaInterface;

public class EvdeDor_UINodeEventWrap {
	static Type classType = typeof(CALTAVIA.Unity.UINodeEvent);

	public static void Register(IntPtr L) {
		LuaMethod[] methods = new LuaMethod[] {
			new LuaMethod("Dispatch", Dispatch),
			new LuaMethod("New", _CreateEvdeDor_UINodeEvent),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[] {
			new LuaField("Finish", get_Finish, null),
			new LuaField("Change", get_Change, null),
			new LuaField("Show", get_Show, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.UINodeEvent", typeof(CALTAVIA.Unity.UINodeEvent), methods, fields, typeof(CALTAVIA.EventBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UINodeEvent(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		// New needs exactly two arguments, a string and any value, for example New("OnNodeShow",
		// data); any other count raises a Lua error.
		if (count == 2) {
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			object arg1 = LuaScriptMgr.GetVarObject(L, 2);
			CALTAVIA.Unity.UINodeEvent obj = new CALTAVIA.Unity.UINodeEvent(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else {
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UINodeEvent.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Finish(IntPtr L) {
		LuaScriptMgr.Push(L, "OnNodeFinish");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Change(IntPtr L) {
		LuaScriptMgr.Push(L, "OnNodeChange");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Show(IntPtr L) {
		LuaScriptMgr.Push(L, "OnNodeShow");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispatch(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UINodeEvent obj = (CALTAVIA.Unity.UINodeEvent)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UINodeEvent");
		// The listener argument is converted to the IEventListener interface, so any object
		// implementing it can be passed.
		CALTAVIA.IEventListener arg0 = (CALTAVIA.IEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.IEventListener));
		obj.Dispatch(arg0);
		return 0;
	}
}
