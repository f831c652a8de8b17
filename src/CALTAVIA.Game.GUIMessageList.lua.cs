/*
 * Exposes a Unity message-list component to Lua scripts. Register builds a table of native
 * callbacks and passes it, with an empty field table, to LuaScriptMgr.RegisterLib under the Lua
 * name "FF.Game.GUIMessageList", with MonoBehaviour as the base type. Each callback reads the Lua
 * stack, calls the matching C# method and returns how many values it pushed back. On the stack,
 * slot 1 is the component itself and later slots are the arguments.
 */
using System;
using LuaInterface;
using UnityEngine;
using CALTAVIA.Game;

public class FF_Game_GUIMessageListWrap
{
	public static void Register(IntPtr L)
    {		
		LuaMethod[] methods = new LuaMethod[]
		{			
			new LuaMethod("Start", Start),
			new LuaMethod("PushMessage", PushMessage),
			new LuaMethod("SetRequestLock", SetRequestLock),
			new LuaMethod("PushMessage__String", PushMessage__String),
			new LuaMethod("PushMessage__String_Boolean", PushMessage__String_Boolean),
			new LuaMethod("New", _CreateFF_Game_GUIMessageList),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIMessageList", typeof(CALTAVIA.Game.GUIMessageList),methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIMessageList(IntPtr L)
	{
		// Lua scripts cannot create this component, so New always raises a Lua error.
		LuaDLL.luaL_error(L, "FF.Game.GUIMessageList class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Start(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 must hold a component of this type, looked up by the registered name, and the
		// result is cast directly.
		CALTAVIA.Game.GUIMessageList obj = (CALTAVIA.Game.GUIMessageList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMessageList");
		obj.Start();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PushMessage__String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIMessageList obj = (CALTAVIA.Game.GUIMessageList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMessageList");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.PushMessage(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PushMessage(IntPtr L)
	{
		// The argument count picks the overload: 2 slots (self, text) call the one-argument form
		// and 3 slots add the boolean. Any other count raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			CALTAVIA.Game.GUIMessageList obj = (CALTAVIA.Game.GUIMessageList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMessageList");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.PushMessage(arg0);
			return 0;
		}
		else if (count == 3)
		{
			CALTAVIA.Game.GUIMessageList obj = (CALTAVIA.Game.GUIMessageList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMessageList");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.PushMessage(arg0,arg1);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIMessageList.PushMessage");
		// luaL_error raises a Lua error and does not return normally, so this return only
		// satisfies C#'s need for a return value.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PushMessage__String_Boolean(IntPtr L)
	{
		// The typed variants require an exact count instead of branching, for example three slots
		// for self, text and flag.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIMessageList obj = (CALTAVIA.Game.GUIMessageList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMessageList");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.PushMessage(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetRequestLock(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIMessageList obj = (CALTAVIA.Game.GUIMessageList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMessageList");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetRequestLock(arg0);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both sides are cast with as, so a value that is not a Unity object becomes null. Unity's
		// == operator then also treats a destroyed object as equal to null.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Cached once and pushed back to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUIMessageList);
}
