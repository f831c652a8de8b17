/*
 * Exposes the dialog button component to Lua as FF.Game.GUIDialogButton. Register gathers the
 * callbacks into a method table and passes it to LuaScriptMgr.RegisterLib, naming GUIDialogControl
 * as the base type. Each callback takes the receiver from stack slot 1 and any arguments from the
 * later slots, then calls the matching instance method.
 */
using LuaInterface;
using System;
using UnityEngine;

public class FF_Game_GUIDialogButtonWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CanInterpreteContent", CanInterpreteContent),
			new LuaMethod("InterpreteContent", InterpreteContent),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateFF_Game_GUIDialogButton),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// The field list is empty, so this wrapper exposes no properties of its own.
		LuaField[] fields = new LuaField[]
		{

		};


		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIDialogButton", typeof(CALTAVIA.Game.GUIDialogButton), regs, fields, typeof(CALTAVIA.Game.GUIDialogControl));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIDialogButton(IntPtr L)
	{
		// New always raises a Lua error, so scripts cannot construct a button and must be handed
		// one from C#.
		LuaDLL.luaL_error(L, "FF.Game.GUIDialogButton class does not have a constructor function");
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(CALTAVIA.Game.GUIDialogButton);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanInterpreteContent(IntPtr L)
	{
		// Two values are required: the button at slot 1 and a DialogContent at slot 2. The
		// returned 1 tells Lua that one boolean was pushed.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIDialogButton obj = (CALTAVIA.Game.GUIDialogButton)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIDialogButton");
		CALTAVIA.Game.DialogContent arg0 = (CALTAVIA.Game.DialogContent)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Game.DialogContent));
		bool o = obj.CanInterpreteContent(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InterpreteContent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIDialogButton obj = (CALTAVIA.Game.GUIDialogButton)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIDialogButton");
		CALTAVIA.Game.DialogContent arg0 = (CALTAVIA.Game.DialogContent)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Game.DialogContent));
		obj.InterpreteContent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIDialogButton obj = (CALTAVIA.Game.GUIDialogButton)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIDialogButton");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn anything that is not a UnityEngine.Object into null. So two non-Unity
		// values compare as null == null, which is true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool b = (obj1 == obj2);
		LuaScriptMgr.Push(L, b);
		return 1;
	}
}
