/*
 * Binds CALTAVIA.Game.GUICountdownLabel.GeneralCustomizer to Lua, registered with PostCustomizer
 * as its base. Scripts can create one with New and set its Handler field to either a .NET
 * CustomizationHandler or a plain Lua function. Customize is then called with a string and a
 * TimeSpan and gives a string back.
 */
using System;
using LuaInterface;

public class FF_Game_GUICountdownLabel_GeneralCustomizerWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Customize", Customize),
			new LuaMethod("New", _CreateFF_Game_GUICountdownLabel_GeneralCustomizer),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Handler", get_Handler, set_Handler),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUICountdownLabel.GeneralCustomizer", typeof(CALTAVIA.Game.GUICountdownLabel.GeneralCustomizer), regs, fields, typeof(CALTAVIA.Game.GUICountdownLabel.PostCustomizer));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_GUICountdownLabel_GeneralCustomizer(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New takes no arguments; any argument makes it raise a Lua error.
		if (count == 0)
		{
			CALTAVIA.Game.GUICountdownLabel.GeneralCustomizer obj = new CALTAVIA.Game.GUICountdownLabel.GeneralCustomizer();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUICountdownLabel.GeneralCustomizer.New");
		}

		return 0;
	}

	static Type classType = typeof(CALTAVIA.Game.GUICountdownLabel.GeneralCustomizer);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Handler(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICountdownLabel.GeneralCustomizer obj = (CALTAVIA.Game.GUICountdownLabel.GeneralCustomizer)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "Handler");
		// The handler is pushed as a Delegate, so a handler set from a Lua function comes back as
		// the wrapping lambda, not the original function.
		LuaScriptMgr.Push(L, (Delegate)obj.Handler);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Handler(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICountdownLabel.GeneralCustomizer obj = (CALTAVIA.Game.GUICountdownLabel.GeneralCustomizer)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "Handler");
		// The value's Lua type chooses the path: a function is wrapped in a C# lambda, and
		// anything else must convert to a CustomizationHandler.
		LuaTypes type = LuaDLL.lua_type(L, 3);

		if (type != LuaTypes.LUA_TFUNCTION)
		{
			 obj.Handler = (CALTAVIA.Game.GUICountdownLabel.CustomizationHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.GUICountdownLabel.CustomizationHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The lambda captures this call's Lua state L and func. On each call it pushes the
			// string, then the TimeSpan, and runs the function with two arguments. BeginPCall's
			// top marks where results start, so PopValues collects them and EndPCall restores the
			// stack before the first result is returned as a string.
			obj.Handler = (string arg0, System.TimeSpan arg1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, arg0);
				LuaScriptMgr.PushValue(L, arg1);
				func.PCall(top, 2);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				return (string)objs[0];
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Customize(IntPtr L)
	{
		// Three slots are expected: self, the string and the TimeSpan.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUICountdownLabel.GeneralCustomizer obj = (CALTAVIA.Game.GUICountdownLabel.GeneralCustomizer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUICountdownLabel.GeneralCustomizer");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.TimeSpan arg1 = (System.TimeSpan)LuaScriptMgr.GetNetObject(L, 3, typeof(System.TimeSpan));
		System.String o = obj.Customize(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
