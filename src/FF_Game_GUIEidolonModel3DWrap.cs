/*
 * Exposes a single 3D eidolon model view to Lua as FF.Game.GUIEidolonModel3D, with GUIView named
 * as its base type. Register lists the callbacks and no fields. Each callback checks the exact
 * argument count, reads self from slot 1 with a type check, and converts any further slots. It
 * then forwards the call to the model instance.
 */
using LuaInterface;
using System;
using UnityEngine;

public class FF_Game_GUIEidolonModel3DWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnClickBtnActivate", OnClickBtnActivate),
			new LuaMethod("OnClickBtnDemo", OnClickBtnDemo),
			new LuaMethod("OnDragDemo", OnDragDemo),
			new LuaMethod("Setup", Setup),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateFF_Game_GUIEidolonModel3D),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{

		};


		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIEidolonModel3D", typeof(CALTAVIA.Game.GUIEidolonModel3D), regs, fields, typeof(CALTAVIA.Unity.GUIView));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIEidolonModel3D(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Game.GUIEidolonModel3D class does not have a constructor function");
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(CALTAVIA.Game.GUIEidolonModel3D);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnClickBtnActivate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIEidolonModel3D obj = (CALTAVIA.Game.GUIEidolonModel3D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEidolonModel3D");
		obj.OnClickBtnActivate();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnClickBtnDemo(IntPtr L)
	{
		// Unlike the display's demo handler, this one acts on the model itself and takes no model
		// argument, so only self is counted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIEidolonModel3D obj = (CALTAVIA.Game.GUIEidolonModel3D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEidolonModel3D");
		obj.OnClickBtnDemo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDragDemo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIEidolonModel3D obj = (CALTAVIA.Game.GUIEidolonModel3D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEidolonModel3D");
		// The drag delta is the only argument and sits at slot 2 as a Vector2.
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		obj.OnDragDemo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Setup(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIEidolonModel3D obj = (CALTAVIA.Game.GUIEidolonModel3D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEidolonModel3D");
		// Setup takes the DataEidolon as a plain .NET object from slot 2.
		CALTAVIA.DataEidolon arg0 = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataEidolon));
		obj.Setup(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIEidolonModel3D obj = (CALTAVIA.Game.GUIEidolonModel3D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEidolonModel3D");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands are cast to UnityEngine.Object, so the result follows Unity's == rules,
		// including a destroyed model equalling null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool b = (obj1 == obj2);
		LuaScriptMgr.Push(L, b);
		return 1;
	}
}
