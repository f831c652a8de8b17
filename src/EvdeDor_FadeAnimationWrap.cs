/*
 * Exposes FadeAnimation to Lua as "FF.Unity.FadeAnimation", registered with AnimationBase<float>
 * as its base type. Each binding reads its arguments off the Lua stack by position. It chooses an
 * overload by the argument count and the type at index 1, builds the animation and pushes it as
 * its single result. Argument shapes that match no overload raise a Lua error.
 */
using System;
using LuaInterface;
using CALTAVIA.Unity;

/// <summary>
/// Binds FF.Unity.FadeAnimation into Lua, for LuaBinder.Bind: the FadeIn/FadeOut builders, the
/// constructors (New) and SetTarget; the optional duration, delay and curve may be left off.
/// </summary>
public class EvdeDor_FadeAnimationWrap
{
	/// <summary>
	/// The cached type that GetClassType pushes.
	/// </summary>
	static Type classType = typeof(FadeAnimation);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("FadeIn", FadeIn),
			new LuaMethod("FadeOut", FadeOut),
			new LuaMethod("SetTarget", SetTarget),
			new LuaMethod("New", _CreateFadeAnimation),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.FadeAnimation", typeof(FadeAnimation), regs, fields, typeof(AnimationBase<float>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static float OptFloat(IntPtr L, int idx, int count, float value)
	{
		// Stack indices start at 1, so an argument is present when the count reaches its index.
		// For example, a count of 3 in Fade reads the duration and delay but uses the default
		// curve.
		return count >= idx ? (float)LuaScriptMgr.GetNumber(L, idx) : value;
	}

	static Curve OptCurve(IntPtr L, int idx, int count)
	{
		// A missing curve falls back to Curve.Linear.
		return count >= idx ? (Curve)LuaScriptMgr.GetNetObject(L, idx, typeof(Curve)) : Curve.Linear;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FadeIn(IntPtr L)
	{
		return Fade(L, true);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FadeOut(IntPtr L)
	{
		return Fade(L, false);
	}

	static int Fade(IntPtr L, bool fadeIn)
	{
		int count = LuaDLL.lua_gettop(L);
		// The optional values are read before the count is checked, with a default duration of 0.3
		// and a default delay of 0.
		float duration = OptFloat(L, 2, count, 0.3f);
		float delay = OptFloat(L, 3, count, 0f);
		Curve curve = OptCurve(L, 4, count);
		FadeAnimation o;
		// UIRectAnimationTarget is tested first, so a value that matches both types uses that
		// overload. A count of 0 or above 4, or any other type at index 1, raises the error below.
		if (count >= 1 && count <= 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIRectAnimationTarget)))
		{
			UIRectAnimationTarget target = (UIRectAnimationTarget)LuaScriptMgr.GetNetObject(L, 1, typeof(UIRectAnimationTarget));
			o = fadeIn ? FadeAnimation.FadeIn(target, duration, delay, curve) : FadeAnimation.FadeOut(target, duration, delay, curve);
		}
		else if (count >= 1 && count <= 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject target = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			o = fadeIn ? FadeAnimation.FadeIn(target, duration, delay, curve) : FadeAnimation.FadeOut(target, duration, delay, curve);
		}
		else
		{
			// By the Lua C API, luaL_error raises a Lua error and does not return; the return only
			// satisfies C#.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.FadeAnimation." + (fadeIn ? "FadeIn" : "FadeOut"));
			return 0;
		}
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFadeAnimation(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		FadeAnimation o;
		// The exact (GameObject, UIAnimationItem, number, number) shape is tried first. Four
		// arguments of any other shape fall to the general form, which reads index 4 as the
		// duration.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(UIAnimationItem)))
		{
			UnityEngine.GameObject target = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UIAnimationItem item = (UIAnimationItem)LuaScriptMgr.GetNetObject(L, 2, typeof(UIAnimationItem));
			o = new FadeAnimation(target, item, (float)LuaScriptMgr.GetNumber(L, 3), (float)LuaScriptMgr.GetNumber(L, 4));
		}
		else if (count >= 3 && count <= 6)
		{
			// from and to are required, which is why the general form needs at least 3 arguments.
			float from = (float)LuaScriptMgr.GetNumber(L, 2);
			float to = (float)LuaScriptMgr.GetNumber(L, 3);
			float duration = OptFloat(L, 4, count, 0.3f);
			float delay = OptFloat(L, 5, count, 0f);
			Curve curve = OptCurve(L, 6, count);
			// GameObject is tested before Component. Any other value at index 1 is taken as an
			// IFadeAnimationTarget.
			if (LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
				o = new FadeAnimation((UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject)), from, to, duration, delay, curve);
			else if (LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component)))
				o = new FadeAnimation((UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component)), from, to, duration, delay, curve);
			else
				o = new FadeAnimation((FadeAnimation.IFadeAnimationTarget)LuaScriptMgr.GetNetObject(L, 1, typeof(FadeAnimation.IFadeAnimationTarget)), from, to, duration, delay, curve);
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.FadeAnimation.New");
			return 0;
		}
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTarget(IntPtr L)
	{
		// Needs exactly two arguments: the FadeAnimation itself at index 1 and the new target at
		// index 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		FadeAnimation obj = (FadeAnimation)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.FadeAnimation");
		IAnimationTarget arg0 = (IAnimationTarget)LuaScriptMgr.GetNetObject(L, 2, typeof(IAnimationTarget));
		AnimationBase o = obj.SetTarget(arg0);
		// The value that SetTarget returns is pushed, not obj itself.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
