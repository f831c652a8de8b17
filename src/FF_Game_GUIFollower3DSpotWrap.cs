/*
 * Exposes GUIFollower3DSpot to Lua as FF.Game.GUIFollower3DSpot, with MonoBehaviour as the parent
 * type and no fields. SetSpot is the only behaviour method. New raises an error, GetClassType
 * returns the component Type and __eq compares two Unity objects.
 */
using System;
using UnityEngine;
using LuaInterface;

public class FF_Game_GUIFollower3DSpotWrap
{
	static Type classType = typeof(CALTAVIA.Game.GUIFollower3DSpot);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetSpot", SetSpot),
			new LuaMethod("New", _CreateFF_Game_GUIFollower3DSpot),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// An empty array, since the component has no public fields to expose.
		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIFollower3DSpot", typeof(CALTAVIA.Game.GUIFollower3DSpot), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIFollower3DSpot(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Game.GUIFollower3DSpot class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetSpot(IntPtr L)
	{
		// Three entries: the component, the Transform that becomes the new parent of this object's
		// parent, and the offset vector.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIFollower3DSpot obj = (CALTAVIA.Game.GUIFollower3DSpot)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIFollower3DSpot");
		Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
		// A zero vector here makes SetSpot reset the local position instead of moving by an
		// offset.
		Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		obj.SetSpot(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses Unity's Object equality, so a destroyed component equals null.
		bool result = arg0 == arg1;
		LuaScriptMgr.Push(L, result);
		return 1;
	}
}
