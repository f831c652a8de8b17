/*
 * Exposes the DialogCountdownContent game type to Lua scripts as the library
 * FF.Game.DialogCountdownContent. Register builds a table of methods and a table of property
 * accessors and hands both to LuaScriptMgr, naming DialogContent<GUIDialogCountdown> as the base
 * type. Each callback reads its arguments from the Lua stack, calls the matching member on the
 * .NET object and pushes any result back, returning how many values it pushed. Where a delegate is
 * expected, a Lua function is wrapped in a C# closure that calls back into Lua.
 */
using System;
using LuaInterface;

public class FF_Game_DialogCountdownContentWrap
{
	/// <summary>
	/// Must run once per Lua state before scripts use the library; the names in both tables are the
	/// keys Lua code sees.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[] {
		new LuaMethod("GetDue", GetDue),
		new LuaMethod("GetIdleText", GetIdleText),
		new LuaMethod("GetCustomizer", GetCustomizer),
		new LuaMethod("OnTimeDue", OnTimeDue),
		new LuaMethod("New", _CreateFF_Game_DialogCountdownContent),
		new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		new LuaField("DueTime", get_DueTime, set_DueTime),
		new LuaField("IdleStateText", get_IdleStateText, set_IdleStateText),
		new LuaField("TextCustomizer", get_TextCustomizer, set_TextCustomizer),
		new LuaField("CallbackOnDue", get_CallbackOnDue, set_CallbackOnDue),
		};

		// Passing the base type lets Lua lookups that miss here fall through to the members
		// registered for DialogContent<GUIDialogCountdown>.
		LuaScriptMgr.RegisterLib(L, "FF.Game.DialogCountdownContent", typeof(CALTAVIA.Game.DialogCountdownContent), regs, fields, typeof(CALTAVIA.Game.DialogContent<CALTAVIA.Game.GUIDialogCountdown>));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_Game_DialogCountdownContent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the two-argument form is supported, a long due time and a handler; any other count
		// ends in luaL_error.
		if (count == 2)
		{
			long arg0 = LuaScriptMgr.GetLong(L, 1);
			System.EventHandler arg1 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			// A handler that is not a Lua function is taken as an existing .NET EventHandler
			// object.
			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 2, typeof(System.EventHandler));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				// The closure captures both the Lua function and this state L, so the handler can
				// be raised later from C# and still reach Lua.
				arg1 = (param0,param1) =>
				{
					// BeginPCall returns the stack top, which PCall and EndPCall use to find the
					// call frame and then restore the stack around it.
					int top = func.BeginPCall();
					// The sender goes through PushVarObject so that any object type can be pushed,
					// while the EventArgs is pushed as a plain object reference.
					LuaScriptMgr.PushVarObject(L, param0);
					LuaScriptMgr.PushObject(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			CALTAVIA.Game.DialogCountdownContent obj = new CALTAVIA.Game.DialogCountdownContent(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one value, the new object, is on the stack.
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogCountdownContent.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// classType is cached in a static field so every call pushes the same Type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DueTime(IntPtr L)
	{
		// Slot 1 holds the instance being read; a nil instance is reported through NilTargetError
		// and names the property.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogCountdownContent obj2 = (CALTAVIA.Game.DialogCountdownContent)obj;
		if(obj2 == null)LuaScriptMgr.NilTargetError(L, "DueTime");
		LuaScriptMgr.Push(L, obj2.DueTime);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IdleStateText(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogCountdownContent obj2 = (CALTAVIA.Game.DialogCountdownContent)obj;
		if(obj2 == null)LuaScriptMgr.NilTargetError(L, "IdleStateText");
		LuaScriptMgr.Push(L, obj2.IdleStateText);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TextCustomizer(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogCountdownContent obj2 = (CALTAVIA.Game.DialogCountdownContent)obj;
		if(obj2 == null)LuaScriptMgr.NilTargetError(L, "TextCustomizer");
		LuaScriptMgr.PushObject(L, obj2.TextCustomizer);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CallbackOnDue(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogCountdownContent obj2 = (CALTAVIA.Game.DialogCountdownContent)obj;
		if(obj2 == null)LuaScriptMgr.NilTargetError(L, "CallbackOnDue");
		LuaScriptMgr.Push(L, obj2.CallbackOnDue);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_DueTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogCountdownContent obj2 = (CALTAVIA.Game.DialogCountdownContent)obj;
		if(obj2 == null)LuaScriptMgr.NilTargetError(L, "DueTime");
		// Setters read the new value from slot 3, which follows the instance and the property key.
		obj2.DueTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IdleStateText(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogCountdownContent obj2 = (CALTAVIA.Game.DialogCountdownContent)obj;
		if(obj2 == null)LuaScriptMgr.NilTargetError(L, "IdleStateText");
		obj2.IdleStateText = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TextCustomizer(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogCountdownContent obj2 = (CALTAVIA.Game.DialogCountdownContent)obj;
		if(obj2 == null)LuaScriptMgr.NilTargetError(L, "TextCustomizer");
		obj2.TextCustomizer = (CALTAVIA.Game.GUICountdownLabel.PostCustomizer)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.GUICountdownLabel.PostCustomizer));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CallbackOnDue(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogCountdownContent obj2 = (CALTAVIA.Game.DialogCountdownContent)obj;
		if(obj2 == null)LuaScriptMgr.NilTargetError(L, "CallbackOnDue");
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		// Same choice as the constructor: a .NET EventHandler is stored as it is, and a Lua
		// function is wrapped in a closure.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 obj2.CallbackOnDue = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(System.EventHandler));
		}
		else
		{
			// The Lua function is read with ToLuaFunction here, while the constructor uses
			// GetLuaFunction.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj2.CallbackOnDue = (param0,param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetDue(IntPtr L)
	{
		// The one expected argument is the instance itself, so Lua calls this as obj:GetDue().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf checks slot 1 against the registered library name before the cast.
		CALTAVIA.Game.DialogCountdownContent obj = (CALTAVIA.Game.DialogCountdownContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.DialogCountdownContent");
		long o = obj.GetDue();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIdleText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.DialogCountdownContent obj = (CALTAVIA.Game.DialogCountdownContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.DialogCountdownContent");
		string o = obj.GetIdleText();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCustomizer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.DialogCountdownContent obj = (CALTAVIA.Game.DialogCountdownContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.DialogCountdownContent");
		CALTAVIA.Game.GUICountdownLabel.PostCustomizer o = obj.GetCustomizer();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnTimeDue(IntPtr L)
	{
		// Three arguments are expected: the instance, a sender of any type and an EventArgs
		// object. This lets Lua raise the due handling directly, and nothing is pushed back, so it
		// returns 0.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.DialogCountdownContent obj = (CALTAVIA.Game.DialogCountdownContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.DialogCountdownContent");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		System.EventArgs arg1 = (System.EventArgs)LuaScriptMgr.GetNetObject(L, 3, typeof(System.EventArgs));
		obj.OnTimeDue(arg0,arg1);
		return 0;
	}

	static Type classType = typeof(CALTAVIA.Game.DialogCountdownContent);
}
