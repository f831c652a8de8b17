/*
 * Exposes DialogButtonContent to Lua scripts. Register installs a table of callable methods and
 * read-only fields. Each static callback reads its arguments from the Lua stack by position, calls
 * the .NET object, pushes any result and returns how many values it pushed. Register must run on a
 * Lua state before scripts can call New or OnClickButton, or read Text and CloseWindowOnClick.
 */
using System;
using LuaInterface;

public class FF_Game_DialogButtonContentWrap
{
	/// <summary>
	/// Computed once so that GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.DialogButtonContent);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("OnClickButton", OnClickButton),
			new LuaMethod("New", _CreateFF_Game_DialogButtonContent),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter with a null setter, so only reads are wired from Lua.
		LuaField[] fields = new LuaField[]{
			new LuaField("Text", get_Text, null),
			new LuaField("CloseWindowOnClick", get_CloseWindowOnClick, null),
		};

		// The final type argument is DialogContent<GUIDialogButton>, the type that
		// FF_Game_DialogContent_FF_Game_GUIDialogButtonWrap registers.
		LuaScriptMgr.RegisterLib(L, "FF.Game.DialogButtonContent", typeof(CALTAVIA.Game.DialogButtonContent), regs, fields, typeof(CALTAVIA.Game.DialogContent<CALTAVIA.Game.GUIDialogButton>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_DialogButtonContent(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the three-argument form is accepted, for example New("OK", true, handler); any
		// other argument count raises a Lua error.
		if (count == 3)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			System.EventHandler arg2 = null;
			LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

			// A third argument that is not a Lua function is converted as an existing .NET
			// EventHandler; a Lua function is wrapped in a new delegate instead.
			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(System.EventHandler));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);

				arg2 = (param0, param1) =>
				{
					// BeginPCall records the stack top. The sender and event args are pushed as
					// the call's two arguments. After PCall, EndPCall returns the stack to the
					// recorded top.
					int top = func.BeginPCall ();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall (top, 2);
					func.EndPCall (top);
                };
			}

			CALTAVIA.Game.DialogButtonContent obj = new CALTAVIA.Game.DialogButtonContent(arg0,arg1,arg2);
			LuaScriptMgr.PushObject(L,obj);
			// One value, the newly built object, was pushed for the script.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogButtonContent.New");
			return 0;
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Text(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogButtonContent obj = (CALTAVIA.Game.DialogButtonContent)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Text");

		LuaScriptMgr.Push(L, obj.Text);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CloseWindowOnClick(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogButtonContent obj = (CALTAVIA.Game.DialogButtonContent)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CloseWindowOnClick");

		LuaScriptMgr.Push(L, obj.CloseWindowOnClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnClickButton(System.IntPtr L)
	{
		// Three stack slots are required: the instance, then the sender and the event arguments,
		// as in obj:OnClickButton(sender, e).
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.DialogButtonContent obj = (CALTAVIA.Game.DialogButtonContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.DialogButtonContent");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		System.EventArgs arg1 = (System.EventArgs)LuaScriptMgr.GetNetObject(L, 3, typeof(System.EventArgs));
		obj.OnClickButton(arg0,arg1);
		// Returns zero because nothing is pushed back to Lua.
		return 0;
	}
}
