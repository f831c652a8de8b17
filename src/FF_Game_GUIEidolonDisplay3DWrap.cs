/*
 * Exposes the 3D eidolon display view to Lua as FF.Game.GUIEidolonDisplay3D, with GUIView named as
 * its base type. Register lists the callbacks and no fields. The wrapped methods cover preloading,
 * show and hide, setup from a DataEidolon, button and drag handlers, and an upgrade effect. Every
 * callback first checks the exact argument count, self included. It then converts each stack slot
 * to the declared C# type and forwards the call, and all callbacks except GetClassType and __eq
 * push no result.
 */
using LuaInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FF_Game_GUIEidolonDisplay3DWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("PreloadBeforeShow", PreloadBeforeShow),
			new LuaMethod("Show", Show),
			new LuaMethod("Hide", Hide),
			new LuaMethod("OnClickBtnActivate", OnClickBtnActivate),
			new LuaMethod("OnClickBtnDemo", OnClickBtnDemo),
			new LuaMethod("OnDragDemo", OnDragDemo),
			new LuaMethod("Setup", Setup),
			new LuaMethod("PlayUpgradeGfx", PlayUpgradeGfx),
			new LuaMethod("New", _CreateFF_Game_GUIEidolonDisplay3D),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// No properties are exposed, so Lua reaches this view only through the listed methods.
		LuaField[] fields = new LuaField[]
		{

		};


		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIEidolonDisplay3D", typeof(CALTAVIA.Game.GUIEidolonDisplay3D), regs, fields, typeof(CALTAVIA.Unity.GUIView));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIEidolonDisplay3D(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Game.GUIEidolonDisplay3D class does not have a constructor function");
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(CALTAVIA.Game.GUIEidolonDisplay3D);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadBeforeShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIEidolonDisplay3D obj = (CALTAVIA.Game.GUIEidolonDisplay3D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEidolonDisplay3D");
		// The preload list is fetched as a plain .NET object of type IList<IBundleLoadOperation>.
		// Lua must therefore pass a list created on the C# side, not a Lua table.
		System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
		obj.PreloadBeforeShow(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show(IntPtr L)
	{
		// Three values are required: self, the GUIWindow at slot 2 and a boolean at slot 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIEidolonDisplay3D obj = (CALTAVIA.Game.GUIEidolonDisplay3D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEidolonDisplay3D");
		CALTAVIA.Unity.GUIWindow arg0 = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Unity.GUIWindow));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.Show(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Hide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIEidolonDisplay3D obj = (CALTAVIA.Game.GUIEidolonDisplay3D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEidolonDisplay3D");
		obj.Hide();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnClickBtnActivate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIEidolonDisplay3D obj = (CALTAVIA.Game.GUIEidolonDisplay3D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEidolonDisplay3D");
		obj.OnClickBtnActivate();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnClickBtnDemo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIEidolonDisplay3D obj = (CALTAVIA.Game.GUIEidolonDisplay3D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEidolonDisplay3D");
		// This demo handler takes the GUIEidolonModel that was clicked as its argument, read as a
		// Unity object from slot 2.
		CALTAVIA.Game.GUIEidolonModel arg0 = (CALTAVIA.Game.GUIEidolonModel)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Game.GUIEidolonModel));
		obj.OnClickBtnDemo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDragDemo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIEidolonDisplay3D obj = (CALTAVIA.Game.GUIEidolonDisplay3D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEidolonDisplay3D");
		CALTAVIA.Game.GUIEidolonModel arg0 = (CALTAVIA.Game.GUIEidolonModel)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Game.GUIEidolonModel));
		// The drag delta comes from slot 3 as a Vector2, after the model at slot 2.
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		obj.OnDragDemo(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Setup(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIEidolonDisplay3D obj = (CALTAVIA.Game.GUIEidolonDisplay3D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEidolonDisplay3D");
		// Setup reads the DataEidolon as a .NET object and the boolean flag from slot 3, then
		// forwards both in order.
		CALTAVIA.DataEidolon arg0 = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataEidolon));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.Setup(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayUpgradeGfx(IntPtr L)
	{
		// PlayUpgradeGfx takes only self, so any extra argument fails the count check of 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIEidolonDisplay3D obj = (CALTAVIA.Game.GUIEidolonDisplay3D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEidolonDisplay3D");
		obj.PlayUpgradeGfx();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not Unity objects become null here. Comparing a display with a non-Unity
		// value is therefore false unless the display has been destroyed.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool b = (obj1 == obj2);
		LuaScriptMgr.Push(L, b);
		return 1;
	}
}
