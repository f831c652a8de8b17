/*
 * Exposes CALTAVIA.Unity.ScaleAnimation to Lua under the name FF.Unity.ScaleAnimation. Register
 * hands a table of names and callbacks to LuaScriptMgr.RegisterLib. Each callback reads its
 * arguments from the Lua stack, calls the matching constructor or method, and pushes the result
 * back. New and Scale pick a .NET overload from the argument count and, where counts tie, from
 * type checks. The Scale__ entries each bind one overload directly, so Lua can skip that dispatch.
 */
using LuaInterface;

public class EvdeDor_ScaleAnimationWrap
{
 	public static void Register(System.IntPtr L)
	{    
        // Lua names on the left are what scripts call; each of the two Scale__ names spells out
        // the parameter list of the single overload it reaches.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("Scale", Scale),
            new LuaMethod("SetTarget", SetTarget),
            new LuaMethod("Scale__GameObject_Single_Single_Single_Single_Curve_Boolean", Scale__GameObject_Single_Single_Single_Single_Curve_Boolean),
            new LuaMethod("Scale__IScaleAnimationTarget_Single_Single_Single_Single_Curve", Scale__IScaleAnimationTarget_Single_Single_Single_Single_Curve),
            new LuaMethod("New", _CreateEvdeDor_ScaleAnimation),
            new LuaMethod("GetClassType", GetClassType),
		};
        
        // No fields or properties are exposed, so the field table is empty.
        LuaField[] fields = new LuaField[0];
        
        // AnimationBase<Vector2> is passed as the base type, and regs lists only the members
        // wrapped in this class.
        LuaScriptMgr.RegisterLib(L, "FF.Unity.ScaleAnimation", typeof(CALTAVIA.Unity.ScaleAnimation), regs, fields, typeof(CALTAVIA.Unity.AnimationBase<UnityEngine.Vector2>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_ScaleAnimation(System.IntPtr L)
	{
		// The number of values on the Lua stack chooses the constructor; four arguments always
		// take the first branch, which checks the count but not the types.
		int count = LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			CALTAVIA.Unity.UIAnimationItem arg1 = (CALTAVIA.Unity.UIAnimationItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UIAnimationItem));
			UnityEngine.Vector2 arg2 = LuaScriptMgr.GetVector2(L, 3);
			UnityEngine.Vector2 arg3 = LuaScriptMgr.GetVector2(L, 4);
			CALTAVIA.Unity.ScaleAnimation obj = new CALTAVIA.Unity.ScaleAnimation(arg0,arg1,arg2,arg3);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.ScaleAnimation.IScaleAnimationTarget), typeof(LuaInterface.LuaTable), typeof(LuaInterface.LuaTable), typeof(float), typeof(float), typeof(CALTAVIA.Unity.Curve)))
		{
			// Six-argument calls are tried against IScaleAnimationTarget, then GameObject, then
			// Component, and the first CheckTypes match wins, so an object passing more than one
			// check gets this overload; both vectors must arrive as Lua tables.
			CALTAVIA.Unity.ScaleAnimation.IScaleAnimationTarget arg0 = (CALTAVIA.Unity.ScaleAnimation.IScaleAnimationTarget)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Unity.ScaleAnimation.IScaleAnimationTarget));
			UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 2);
			UnityEngine.Vector2 arg2 = LuaScriptMgr.GetVector2(L, 3);
			float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			// Curve is read as a Lua number and cast, so scripts pass its numeric value here.
			CALTAVIA.Unity.Curve arg5 = (CALTAVIA.Unity.Curve)LuaScriptMgr.GetNumber(L, 6);
			CALTAVIA.Unity.ScaleAnimation obj = new CALTAVIA.Unity.ScaleAnimation(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaInterface.LuaTable), typeof(LuaInterface.LuaTable), typeof(float), typeof(float), typeof(CALTAVIA.Unity.Curve)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 2);
			UnityEngine.Vector2 arg2 = LuaScriptMgr.GetVector2(L, 3);
			float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			CALTAVIA.Unity.Curve arg5 = (CALTAVIA.Unity.Curve)LuaScriptMgr.GetNumber(L, 6);
			CALTAVIA.Unity.ScaleAnimation obj = new CALTAVIA.Unity.ScaleAnimation(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(LuaInterface.LuaTable), typeof(LuaInterface.LuaTable), typeof(float), typeof(float), typeof(CALTAVIA.Unity.Curve)))
		{
			// Reached only when the first argument passes neither the IScaleAnimationTarget check
			// nor the GameObject check but does pass the Component check.
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
			UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 2);
			UnityEngine.Vector2 arg2 = LuaScriptMgr.GetVector2(L, 3);
			float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			CALTAVIA.Unity.Curve arg5 = (CALTAVIA.Unity.Curve)LuaScriptMgr.GetNumber(L, 6);
			CALTAVIA.Unity.ScaleAnimation obj = new CALTAVIA.Unity.ScaleAnimation(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any other count, or six arguments that match none of the three type lists, ends
			// here.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.ScaleAnimation.New");
		}

		// Lets every C# path return a value; the error call above raises a Lua error.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached Type object as the single return value.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Scale__GameObject_Single_Single_Single_Single_Curve_Boolean(System.IntPtr L)
	{
		// Raises an error unless exactly seven arguments are given; there is no count dispatch,
		// and this always reaches the GameObject overload with the trailing bool.
		LuaScriptMgr.CheckArgsCount(L, 7);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		CALTAVIA.Unity.Curve arg5 = (CALTAVIA.Unity.Curve)LuaScriptMgr.GetNumber(L, 6);
		bool arg6 = LuaScriptMgr.GetBoolean(L, 7);
		CALTAVIA.Unity.ScaleAnimation o = CALTAVIA.Unity.ScaleAnimation.Scale(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Scale(System.IntPtr L)
	{
		// Six arguments select the IScaleAnimationTarget overload and seven select the GameObject
		// overload with a bool; only the count decides, since neither branch calls CheckTypes.
		int count = LuaDLL.lua_gettop(L);

		if (count == 6)
		{
			CALTAVIA.Unity.ScaleAnimation.IScaleAnimationTarget arg0 = (CALTAVIA.Unity.ScaleAnimation.IScaleAnimationTarget)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Unity.ScaleAnimation.IScaleAnimationTarget));
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			CALTAVIA.Unity.Curve arg5 = (CALTAVIA.Unity.Curve)LuaScriptMgr.GetNumber(L, 6);
			CALTAVIA.Unity.ScaleAnimation o = CALTAVIA.Unity.ScaleAnimation.Scale(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 7)
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			CALTAVIA.Unity.Curve arg5 = (CALTAVIA.Unity.Curve)LuaScriptMgr.GetNumber(L, 6);
			bool arg6 = LuaScriptMgr.GetBoolean(L, 7);
			CALTAVIA.Unity.ScaleAnimation o = CALTAVIA.Unity.ScaleAnimation.Scale(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.ScaleAnimation.Scale");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Scale__IScaleAnimationTarget_Single_Single_Single_Single_Curve(System.IntPtr L)
	{
		// Reaches the same overload as the six-argument branch of Scale, but any other count
		// raises an error through CheckArgsCount instead.
		LuaScriptMgr.CheckArgsCount(L, 6);
		CALTAVIA.Unity.ScaleAnimation.IScaleAnimationTarget arg0 = (CALTAVIA.Unity.ScaleAnimation.IScaleAnimationTarget)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Unity.ScaleAnimation.IScaleAnimationTarget));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		CALTAVIA.Unity.Curve arg5 = (CALTAVIA.Unity.Curve)LuaScriptMgr.GetNumber(L, 6);
		CALTAVIA.Unity.ScaleAnimation o = CALTAVIA.Unity.ScaleAnimation.Scale(arg0,arg1,arg2,arg3,arg4,arg5);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTarget(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Argument 1 is the instance the method runs on, fetched against the Lua type name
		// FF.Unity.ScaleAnimation.
		CALTAVIA.Unity.ScaleAnimation obj = (CALTAVIA.Unity.ScaleAnimation)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ScaleAnimation");
		CALTAVIA.Unity.IAnimationTarget arg0 = (CALTAVIA.Unity.IAnimationTarget)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IAnimationTarget));
		// SetTarget returns an AnimationBase, which is pushed so Lua can keep working with the
		// result.
		CALTAVIA.Unity.AnimationBase o = obj.SetTarget(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Initialized once when the class is first used and read by GetClassType.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Unity.ScaleAnimation);
}
