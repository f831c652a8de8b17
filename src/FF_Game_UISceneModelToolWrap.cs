/*
 * Exposes the static helper UISceneModelTool to Lua as "FF.Game.UISceneModelTool", registered with
 * no base type. Its functions take no self argument, so Lua calls them with dot syntax.
 * DefaultAspectRatio is a read-only field that returns a fixed float.
 */
using System;
using UnityEngine;
using LuaInterface;

public class FF_Game_UISceneModelToolWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AdjustFieldOfView", AdjustFieldOfView),
			new LuaMethod("SetCameraTransform", SetCameraTransform),
			new LuaMethod("New", _CreateFF_Game_UISceneModelTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("DefaultAspectRatio", get_DefaultAspectRatio, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.UISceneModelTool", typeof(CALTAVIA.Game.UISceneModelTool), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_Game_UISceneModelTool(IntPtr L)
	{
		// Calling New raises a Lua error, so no instance can be created from Lua.
		LuaDLL.luaL_error(L, "FF.Game.UISceneModelTool class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultAspectRatio(IntPtr L)
	{
		// The literal is pushed directly rather than read from UISceneModelTool.
		LuaScriptMgr.Push(L, 1.7777778f);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AdjustFieldOfView(IntPtr L)
	{
		// A count of 1 means only the field-of-view number, so a colon-style call would add self
		// and fail this check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float o = CALTAVIA.Game.UISceneModelTool.AdjustFieldOfView(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraTransform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The argument must be a Transform, checked by GetUnityObject before the cast.
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		CALTAVIA.Game.UISceneModelTool.SetCameraTransform(arg0);
		return 0;
	}

	private static Type classType = typeof(CALTAVIA.Game.UISceneModelTool);
}
