/*
 * Exposes the UINodeEventListener class to Lua under the name FF.Unity.UINodeEventListener.
 * Register hands the method and field tables to LuaScriptMgr.RegisterLib. Each entry is a static
 * callback that reads its arguments off the Lua stack at L and returns how many results it pushed.
 * Lua code can create a listener, fire its three node events, and read or replace its three
 * callback fields. A Lua function assigned to a field is wrapped in a C# delegate, so the listener
 * can later call back into Lua with the event.
 */
using System;
using LuaInterface;

public class EvdeDor_UINodeEventListenerWrap {
	static Type classType = typeof(CALTAVIA.Unity.UINodeEventListener);

	public static void Register(IntPtr L) {
		// Names in these tables are the keys Lua scripts use; each one maps to a static callback
		// defined below.
		LuaMethod[] methods = new LuaMethod[] {
			new LuaMethod("OnNodeFinishEvent", OnNodeFinishEvent),
			new LuaMethod("OnNodeChangeEvent", OnNodeChangeEvent),
			new LuaMethod("OnNodeShowEvent", OnNodeShowEvent),
			new LuaMethod("New", _CreateEvdeDor_UINodeEventListener),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[] {
			new LuaField("onNodeFinish", get_onNodeFinish, set_onNodeFinish),
			new LuaField("onNodeChange", get_onNodeChange, set_onNodeChange),
			new LuaField("onNodeShow", get_onNodeShow, set_onNodeShow),
		};

		// The Lua-side name is the registered string, not the C# namespace, so scripts must look
		// the class up as FF.Unity.UINodeEventListener.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.UINodeEventListener", typeof(CALTAVIA.Unity.UINodeEventListener), methods, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UINodeEventListener(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		// New takes no arguments; any count above zero raises a Lua error instead of building an
		// object.
		if (count == 0) {
			CALTAVIA.Unity.UINodeEventListener obj = new CALTAVIA.Unity.UINodeEventListener();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else {
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UINodeEventListener.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onNodeFinish(IntPtr L) {
		// Field getters receive the target object at stack index 1; if it resolves to null,
		// NilTargetError reports the field name before the field is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UINodeEventListener obj = (CALTAVIA.Unity.UINodeEventListener)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "onNodeFinish");
		LuaScriptMgr.Push(L, obj.onNodeFinish);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onNodeChange(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UINodeEventListener obj = (CALTAVIA.Unity.UINodeEventListener)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "onNodeChange");
		LuaScriptMgr.Push(L, obj.onNodeChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onNodeShow(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UINodeEventListener obj = (CALTAVIA.Unity.UINodeEventListener)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "onNodeShow");
		LuaScriptMgr.Push(L, obj.onNodeShow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onNodeFinish(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UINodeEventListener obj = (CALTAVIA.Unity.UINodeEventListener)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "onNodeFinish");
		// Field setters run on assignment, where the stack holds the target at 1, the key at 2 and
		// the new value at 3, so the value is read from index 3.
		LuaTypes types = LuaDLL.lua_type(L, 3);

		// A Lua function is wrapped in a closure that keeps the LuaFunction reference and the
		// state pointer L. Each invocation pushes the event as the single argument and runs a
		// protected call, with BeginPCall and EndPCall bracketing it around the same top.
		if (types == LuaTypes.LUA_TFUNCTION) {
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.onNodeFinish = (param0)=>{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else {
			// Any other value is converted as an EventCallbackAction delegate of the matching
			// type, which lets a delegate made on the C# side be stored as it is.
			obj.onNodeFinish = (CALTAVIA.EventCallbackAction<CALTAVIA.Unity.UINodeEvent>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.EventCallbackAction<CALTAVIA.Unity.UINodeEvent>));
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onNodeChange(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UINodeEventListener obj = (CALTAVIA.Unity.UINodeEventListener)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "onNodeChange");
		LuaTypes types = LuaDLL.lua_type(L, 3);

		// Same wrapping as for onNodeFinish, applied to onNodeChange.
		if (types == LuaTypes.LUA_TFUNCTION) {
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.onNodeChange = (param0)=>{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else {
			obj.onNodeChange = (CALTAVIA.EventCallbackAction<CALTAVIA.Unity.UINodeEvent>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.EventCallbackAction<CALTAVIA.Unity.UINodeEvent>));
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onNodeShow(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UINodeEventListener obj = (CALTAVIA.Unity.UINodeEventListener)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "onNodeShow");
		LuaTypes types = LuaDLL.lua_type(L, 3);

		// Same wrapping as for onNodeFinish, applied to onNodeShow.
		if (types == LuaTypes.LUA_TFUNCTION) {
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.onNodeShow = (param0)=>{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else {
			obj.onNodeShow = (CALTAVIA.EventCallbackAction<CALTAVIA.Unity.UINodeEvent>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.EventCallbackAction<CALTAVIA.Unity.UINodeEvent>));
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnNodeFinishEvent(IntPtr L) {
		// Event methods are called with colon syntax, so the two slots are the listener itself and
		// the UINodeEvent; CheckArgsCount requires exactly two.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UINodeEventListener obj = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UINodeEventListener");
		CALTAVIA.Unity.UINodeEvent arg0 = (CALTAVIA.Unity.UINodeEvent)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UINodeEvent));
		// Nothing is pushed back, so the Lua call yields no results.
		obj.OnNodeFinishEvent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnNodeChangeEvent(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UINodeEventListener obj = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UINodeEventListener");
		CALTAVIA.Unity.UINodeEvent arg0 = (CALTAVIA.Unity.UINodeEvent)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UINodeEvent));
		obj.OnNodeChangeEvent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnNodeShowEvent(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UINodeEventListener obj = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UINodeEventListener");
		CALTAVIA.Unity.UINodeEvent arg0 = (CALTAVIA.Unity.UINodeEvent)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UINodeEvent));
		obj.OnNodeShowEvent(arg0);
		return 0;
	}
}
