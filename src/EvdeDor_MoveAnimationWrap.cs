/*
 * Exposes CALTAVIA.Unity.MoveAnimation to Lua as FF.Unity.MoveAnimation. It is registered with
 * AnimationBase<Vector2> as its base type and has no fields of its own. New picks one of three
 * six-argument constructors by the type of the first argument, then reads two Vector2 values from
 * Lua tables, two floats, and a Curve enum given as a number. SetTarget passes a new target to an
 * existing animation and returns an AnimationBase to Lua.
 */
using System;
using UnityEngine;
using LuaInterface;

public class EvdeDor_MoveAnimationWrap
{
	public static void Register(IntPtr L)
	{
		System.Type type = typeof(CALTAVIA.Unity.MoveAnimation);
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("SetTarget", SetTarget),
			new LuaMethod("New", _CreateEvdeDor_MoveAnimation),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.MoveAnimation", type, methods, fields, typeof(CALTAVIA.Unity.AnimationBase<Vector2>));
	}

	static Type classType = typeof(CALTAVIA.Unity.MoveAnimation);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_MoveAnimation(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Overloads are tried in order, and the first whose CheckTypes succeeds is built. An
		// object that is also an IMoveAnimationTarget therefore takes this branch before the
		// GameObject or Component ones. Slots 2 and 3 must be Lua tables holding the two Vector2
		// values.
		if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.MoveAnimation.IMoveAnimationTarget), typeof(LuaTable), typeof(LuaTable), typeof(float), typeof(float), typeof(CALTAVIA.Unity.Curve)))
		{
			CALTAVIA.Unity.MoveAnimation.IMoveAnimationTarget arg0 = (CALTAVIA.Unity.MoveAnimation.IMoveAnimationTarget)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Unity.MoveAnimation.IMoveAnimationTarget));
			Vector2 arg1 = LuaScriptMgr.GetVector2(L, 2);
			Vector2 arg2 = LuaScriptMgr.GetVector2(L, 3);
			float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			// The Curve arrives as a number, is truncated to int and is then cast to the enum, so
			// 2.6 selects value 2.
			CALTAVIA.Unity.Curve arg5 = (CALTAVIA.Unity.Curve)(int)LuaScriptMgr.GetNumber(L, 6);
			CALTAVIA.Unity.MoveAnimation obj = new CALTAVIA.Unity.MoveAnimation(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaTable), typeof(LuaTable), typeof(float), typeof(float), typeof(CALTAVIA.Unity.Curve)))
		{
			// Taken for a GameObject that did not match the first branch. The remaining five
			// arguments are read exactly as before.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			Vector2 arg1 = LuaScriptMgr.GetVector2(L, 2);
			Vector2 arg2 = LuaScriptMgr.GetVector2(L, 3);
			float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			CALTAVIA.Unity.Curve arg5 = (CALTAVIA.Unity.Curve)(int)LuaScriptMgr.GetNumber(L, 6);
			CALTAVIA.Unity.MoveAnimation obj = new CALTAVIA.Unity.MoveAnimation(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(LuaTable), typeof(LuaTable), typeof(float), typeof(float), typeof(CALTAVIA.Unity.Curve)))
		{
			// Reached for a Component that is not an IMoveAnimationTarget.
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
			Vector2 arg1 = LuaScriptMgr.GetVector2(L, 2);
			Vector2 arg2 = LuaScriptMgr.GetVector2(L, 3);
			float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			CALTAVIA.Unity.Curve arg5 = (CALTAVIA.Unity.Curve)(int)LuaScriptMgr.GetNumber(L, 6);
			CALTAVIA.Unity.MoveAnimation obj = new CALTAVIA.Unity.MoveAnimation(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any other argument count or type mix raises a Lua error naming New.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.MoveAnimation.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The target is read as CALTAVIA.Unity.IAnimationTarget, not the move-specific interface that
	/// New accepts. The AnimationBase returned by SetTarget is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.MoveAnimation obj = (CALTAVIA.Unity.MoveAnimation)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.MoveAnimation");
		CALTAVIA.Unity.IAnimationTarget arg0 = (CALTAVIA.Unity.IAnimationTarget)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IAnimationTarget));
		CALTAVIA.Unity.AnimationBase o = obj.SetTarget(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
