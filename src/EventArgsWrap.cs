/*
 * Exposes System.EventArgs to Lua by registering a constructor, a type query and a getter for
 * Empty under "System.EventArgs", with System.Object as its base. Each callback works on the Lua
 * stack at L and returns how many values it pushed.
 */
using System;
using LuaInterface;

public class EventArgsWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("New", _CreateEventArgs),
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            new LuaField("Empty", get_Empty, null),
            };

		LuaScriptMgr.RegisterLib(L, "System.EventArgs", typeof(EventArgs), regs, fields, typeof(System.Object));
	}

	static Type classType = typeof(EventArgs);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEventArgs(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		// New takes no arguments, so any argument passed from Lua raises an error.
		if (count == 0) {
			EventArgs obj = new EventArgs();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else {
			LuaDLL.luaL_error(L, "invalid arguments to method: EventArgs.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Empty(IntPtr L) {
		LuaScriptMgr.PushObject(L, EventArgs.Empty);
		return 1;
	}
}
