/*
 * Exposes CALTAVIA.Game.DialogWaitOrCancel to Lua as FF.Game.DialogWaitOrCancel, with Show and
 * Close as methods and four content objects as read-write fields. Register passes these tables to
 * LuaScriptMgr.RegisterLib with object as the base type. New builds the dialog from two strings, a
 * long and a handler; a Lua function given as the handler is wrapped in an EventHandler that calls
 * back into the same Lua state. Field accessors take the dialog from stack slot 1, while setters
 * take the new content object from slot 3 and cast it to the field's type.
 */
using System;
using LuaInterface;
		
public class FF_Game_DialogWaitOrCancelWrap
{
	static Type classType = typeof(CALTAVIA.Game.DialogWaitOrCancel);

	public static void Register(IntPtr L)
	{
		// Show and Close are instance methods, so Lua must pass the dialog as their first
		// argument, for example with colon syntax.
		LuaMethod[] methods = new LuaMethod[] {
			new LuaMethod("Show", Show),
			new LuaMethod("Close", Close),
			new LuaMethod("New", _CreateFF_Game_DialogWaitOrCancel),
			new LuaMethod("GetClassType", GetClassType),
		};		
		LuaField[] fields = new LuaField[] {

			new LuaField("Caption", get_Caption, set_Caption),
			new LuaField("Message", get_Message, set_Message),
			new LuaField("Button", get_Button, set_Button),
			new LuaField("Countdown", get_Countdown, set_Countdown),
		};
		
		// The base type given here is object.
		LuaScriptMgr.RegisterLib(L, "FF.Game.DialogWaitOrCancel", typeof(CALTAVIA.Game.DialogWaitOrCancel), methods, fields, typeof(object));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_DialogWaitOrCancel(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Exactly four arguments are accepted: two strings, a long and a handler; any other count
		// reaches the error below.
		if (count == 4)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
			// GetLong reads slot 3 as a 64-bit integer for the constructor's Int64 parameter.
			System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
			System.EventHandler arg3 = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);
			
			// A value that is not a Lua function is fetched as an existing EventHandler object.
			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				 arg3 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 4, typeof(System.EventHandler));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				// The wrapper captures func and L, so whenever the handler is invoked it calls the
				// Lua function on this state.
				arg3 = (param0, param1) =>
				{
					int top = func.BeginPCall();

					// The sender goes through PushVarObject and the EventArgs through PushObject,
					// so the Lua function receives them as its two parameters in that order.
					LuaScriptMgr.PushVarObject(L, param0);
					LuaScriptMgr.PushObject(L, param1);

					// Two arguments are passed, and there is no PopValues call, so any values the
					// Lua function returns are not read.
					func.PCall(top, 2);
					func.EndPCall(top);
				}
				;
			}
			
			CALTAVIA.Game.DialogWaitOrCancel obj = new CALTAVIA.Game.DialogWaitOrCancel(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogWaitOrCancel.New");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Caption(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogWaitOrCancel obj = (CALTAVIA.Game.DialogWaitOrCancel)o;
		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Caption");
		}
		
		// The Caption content object is pushed with PushObject as the single result; Message,
		// Button and Countdown follow the same pattern.
		LuaScriptMgr.PushObject(L, obj.Caption);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Message(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogWaitOrCancel obj = (CALTAVIA.Game.DialogWaitOrCancel)o;
		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Message");
		}
		
		LuaScriptMgr.PushObject(L, obj.Message);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Button(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogWaitOrCancel obj = (CALTAVIA.Game.DialogWaitOrCancel)o;
		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Button");
		}
		
		LuaScriptMgr.PushObject(L, obj.Button);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Countdown(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogWaitOrCancel obj = (CALTAVIA.Game.DialogWaitOrCancel)o;
		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Countdown");
		}
		
		LuaScriptMgr.PushObject(L, obj.Countdown);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Caption(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogWaitOrCancel obj = (CALTAVIA.Game.DialogWaitOrCancel)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Caption");
		}
		
		// GetNetObject is asked for DialogLabelContent, the field's type; Message, Button and
		// Countdown repeat this with their own content types.
		obj.Caption = (CALTAVIA.Game.DialogLabelContent)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.DialogLabelContent));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Message(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogWaitOrCancel obj = (CALTAVIA.Game.DialogWaitOrCancel)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Message");
		}
		
		obj.Message = (CALTAVIA.Game.DialogLabelContent)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.DialogLabelContent));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Button(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogWaitOrCancel obj = (CALTAVIA.Game.DialogWaitOrCancel)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Button");
		}
		
		obj.Button = (CALTAVIA.Game.DialogButtonContent)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.DialogButtonContent));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Countdown(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogWaitOrCancel obj = (CALTAVIA.Game.DialogWaitOrCancel)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Countdown");
		}
		
		obj.Countdown = (CALTAVIA.Game.DialogCountdownContent)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.DialogCountdownContent));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show(IntPtr L)
	{
		// CheckArgsCount requires exactly one argument, the dialog itself, so Show takes no
		// parameters from Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches slot 1 as the dialog and is given the library name.
		CALTAVIA.Game.DialogWaitOrCancel obj = (CALTAVIA.Game.DialogWaitOrCancel)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.DialogWaitOrCancel");
		obj.Show();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		// Close follows the same one-argument rule as Show.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.DialogWaitOrCancel obj = (CALTAVIA.Game.DialogWaitOrCancel)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.DialogWaitOrCancel");
		obj.Close();
		return 0;
	}
}
