/*
 * Exposes Anim.AnimManager to Lua scripts through a LuaInterface binding. Register gathers method
 * callbacks and property accessors and passes them, with the managed type, to
 * LuaScriptMgr.RegisterLib under the name "Anim.AnimManager". Most callbacks read the instance
 * from Lua stack index 1 and their parameters from the slots after it, convert those to managed
 * types, and call the matching AnimManager member. They then push any result and return how many
 * values they pushed. Where a delegate parameter receives a Lua function, the function is wrapped
 * in a closure that calls back into Lua through BeginPCall, PCall and EndPCall.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class Anim_AnimManagerWrap
{
	/// <summary>
	/// Must run against a Lua state before any script uses Anim.AnimManager. The Lua name "New"
	/// maps to _CreateAnim_AnimManager rather than to a same-named method.
	/// </summary>
	public static void Register(IntPtr L)
    {
		LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("CanPlayAnim", CanPlayAnim),
			new LuaMethod("SetFactory", SetFactory),
			new LuaMethod("SetStatisticMan", SetStatisticMan),
			new LuaMethod("SetListener", SetListener),
			new LuaMethod("AddControllerAndCheckPlayable", AddControllerAndCheckPlayable),
			new LuaMethod("RemoveController", RemoveController),
			new LuaMethod("GetPlayingControllers", GetPlayingControllers),
			new LuaMethod("HasAnimPlayingWithCamera", HasAnimPlayingWithCamera),
			new LuaMethod("Load", Load),
			new LuaMethod("LoadDeadHero", LoadDeadHero),
			new LuaMethod("AddKeptAliveResource", AddKeptAliveResource),
			new LuaMethod("ClearKeptAliveResources", ClearKeptAliveResources),
			new LuaMethod("AnimCameraVisibilityChanged", AnimCameraVisibilityChanged),
			new LuaMethod("OnAnimPlay", OnAnimPlay),
			new LuaMethod("OnAnimFinishPlay", OnAnimFinishPlay),
			new LuaMethod("OnAnimSkipPlay", OnAnimSkipPlay),
			new LuaMethod("KillAllAnims", KillAllAnims),
			new LuaMethod("New", _CreateAnim_AnimManager),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField pairs a getter with a setter. A null setter registers the field for
		// reading only, so OnAnimCameraVisibilityChange is the only field here that Lua can
		// assign.
		LuaField[] fields = new LuaField[]
        {
			new LuaField("OnAnimCameraVisibilityChange", get_OnAnimCameraVisibilityChange, set_OnAnimCameraVisibilityChange),
			new LuaField("Instance", get_Instance, null),
			new LuaField("API", get_API, null),
			new LuaField("GameCamera", get_GameCamera, null),
			new LuaField("IsRuntime", get_IsRuntime, null),
		};

		LuaScriptMgr.RegisterLib(L, "Anim.AnimManager", typeof(Anim.AnimManager), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAnim_AnimManager(IntPtr L)
    {
		// Lua's constructor call accepts only an empty argument list. Any argument at all, for
		// example New(5) with a count of 1, takes the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
        {
			Anim.AnimManager obj = new Anim.AnimManager();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
        {
			LuaDLL.luaL_error(L, "invalid arguments to method: Anim.AnimManager.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
    {
		// Pushes the shared static classType field declared at the end of the class, not the
		// runtime type of some instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnAnimCameraVisibilityChange(IntPtr L)
    {
		// For instance properties, Lua supplies the target object at index 1. NilTargetError
		// reports a nil target under the property's name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.AnimManager obj = (Anim.AnimManager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnAnimCameraVisibilityChange");

		// The cast to Delegate selects the delegate overload of Push, so the stored Action<bool>
		// is handed to Lua as a delegate value.
		LuaScriptMgr.Push(L, (Delegate)obj.OnAnimCameraVisibilityChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
    {
		// Instance is static, so no target is read from the stack; whatever Instance currently
		// holds is pushed.
		LuaScriptMgr.PushObject(L, Anim.AnimManager.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_API(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.AnimManager obj = (Anim.AnimManager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "API");

		LuaScriptMgr.PushObject(L, obj.API);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GameCamera(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.AnimManager obj = (Anim.AnimManager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "GameCamera");

		LuaScriptMgr.PushObject(L, obj.GameCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRuntime(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.AnimManager obj = (Anim.AnimManager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsRuntime");

		LuaScriptMgr.Push(L, obj.IsRuntime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnAnimCameraVisibilityChange(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.AnimManager obj = (Anim.AnimManager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnAnimCameraVisibilityChange");

		// In a setter call the target sits at index 1, the key at index 2 and the assigned value
		// at index 3, so the value's type is checked at index 3.
		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
        {
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure captures both L and func, so it calls into the same Lua state later.
			// Each invocation pushes the bool, calls the Lua function with one argument, and
			// ignores any return value; EndPCall restores the stack to oldTop.
			obj.OnAnimCameraVisibilityChange = (param0) =>
			{
                int oldTop = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(oldTop, 1);
				func.EndPCall(oldTop);
			};
		}
		else
        {
			// A non-function value is read as a managed Action<bool>, covering an already-wrapped
			// delegate coming back from Lua.
			obj.OnAnimCameraVisibilityChange = (System.Action<System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<System.Boolean>));
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanPlayAnim(IntPtr L)
    {
		// The expected count includes the instance, so 2 means self plus one integer.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		// GetNumber yields a Lua number, and the cast to Int32 truncates toward zero; a script
		// passing 2.7 reaches CanPlayAnim as 2.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.CanPlayAnim(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFactory(IntPtr L)
    {
		// Three stack values are expected: the instance, the factory object and a boolean flag.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		Anim.IAnimResourceFactory arg0 = (Anim.IAnimResourceFactory)LuaScriptMgr.GetNetObject(L, 2, typeof(Anim.IAnimResourceFactory));
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetFactory(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStatisticMan(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		Anim.IAnimStatisticMan arg0 = (Anim.IAnimStatisticMan)LuaScriptMgr.GetNetObject(L, 2, typeof(Anim.IAnimStatisticMan));
		obj.SetStatisticMan(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListener(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		Anim.IAnimListener arg0 = (Anim.IAnimListener)LuaScriptMgr.GetNetObject(L, 2, typeof(Anim.IAnimListener));
		obj.SetListener(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddControllerAndCheckPlayable(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		Anim.AnimController arg0 = (Anim.AnimController)LuaScriptMgr.GetNetObject(L, 2, typeof(Anim.AnimController));
		// The boolean returned by the manager is pushed as the single Lua result.
		System.Boolean o = obj.AddControllerAndCheckPlayable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveController(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		Anim.AnimController arg0 = (Anim.AnimController)LuaScriptMgr.GetNetObject(L, 2, typeof(Anim.AnimController));
		obj.RemoveController(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayingControllers(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		List<Anim.AnimController> o = obj.GetPlayingControllers(arg0);
		// PushList sends the whole List<AnimController> to Lua as one value, so the callback
		// reports one result.
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasAnimPlayingWithCamera(IntPtr L)
    {
		// Only the instance is expected; any extra argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		System.Boolean o = obj.HasAnimPlayingWithCamera();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 4);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		// The storyboard is read with GetUnityObject, unlike the plain .NET objects that follow,
		// which use GetNetObject.
		Anim.StoryBoard arg0 = (Anim.StoryBoard)LuaScriptMgr.GetUnityObject(L, 2, typeof(Anim.StoryBoard));
		Anim.Config.AnimUnit arg1 = (Anim.Config.AnimUnit)LuaScriptMgr.GetNetObject(L, 3, typeof(Anim.Config.AnimUnit));
        System.Action<Anim.AnimResource> arg2 = null;
        LuaTypes funcType2 = LuaDLL.lua_type(L, 4);

        // A value that is not a Lua function is taken as a managed Action<AnimResource>.
        if (funcType2 != LuaTypes.LUA_TFUNCTION)
        {
            arg2 = (System.Action<Anim.AnimResource>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<Anim.AnimResource>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
            // The loaded AnimResource is pushed with PushObject and passed as the one argument to
            // the Lua callback when the manager invokes it.
            arg2 = (param0) =>
            {
                int oldTop = func.BeginPCall();
                LuaScriptMgr.PushObject(L, param0);
                func.PCall(oldTop, 1);
                func.EndPCall(oldTop);
            };
        }

		obj.Load(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadDeadHero(IntPtr L)
    {
		// Five stack values are expected: the instance, storyboard, integer, boolean and
		// completion callback; the count check enforces this before any conversion.
		LuaScriptMgr.CheckArgsCount(L, 5);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		Anim.StoryBoard arg0 = (Anim.StoryBoard)LuaScriptMgr.GetUnityObject(L, 2, typeof(Anim.StoryBoard));
		// As in CanPlayAnim, a fractional Lua number is truncated toward zero by the Int32 cast.
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 4);
        System.Action<Anim.AnimResource> arg3 = null;
        LuaTypes funcType3 = LuaDLL.lua_type(L, 5);

        if (funcType3 != LuaTypes.LUA_TFUNCTION)
        {
            arg3 = (System.Action<Anim.AnimResource>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Action<Anim.AnimResource>));
        }
        else
        {
            // The callback wrapping matches Load, so a Lua function passed at index 5 receives the
            // AnimResource as its single argument.
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
            arg3 = (param0) =>
            {
                int oldTop = func.BeginPCall();
                LuaScriptMgr.PushObject(L, param0);
                func.PCall(oldTop, 1);
                func.EndPCall(oldTop);
            };
        }

		obj.LoadDeadHero(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddKeptAliveResource(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		Anim.AnimResource arg0 = (Anim.AnimResource)LuaScriptMgr.GetNetObject(L, 2, typeof(Anim.AnimResource));
		// Forwards one AnimResource; ClearKeptAliveResources is the Lua-facing counterpart taking
		// no parameters.
		obj.AddKeptAliveResource(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearKeptAliveResources(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		// Only the instance is expected, matching the parameterless manager method.
		obj.ClearKeptAliveResources();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AnimCameraVisibilityChanged(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		// The visibility flag is read from index 2 as a boolean before it is forwarded to the
		// manager.
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.AnimCameraVisibilityChanged(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAnimPlay(IntPtr L)
    {
		// OnAnimPlay, OnAnimFinishPlay and OnAnimSkipPlay share one layout: the instance, an
		// AnimController at index 2 and an AnimTemplate at index 3, with nothing returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		Anim.AnimController arg0 = (Anim.AnimController)LuaScriptMgr.GetNetObject(L, 2, typeof(Anim.AnimController));
		Anim.Config.AnimTemplate arg1 = (Anim.Config.AnimTemplate)LuaScriptMgr.GetNetObject(L, 3, typeof(Anim.Config.AnimTemplate));
		obj.OnAnimPlay(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAnimFinishPlay(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 3);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		Anim.AnimController arg0 = (Anim.AnimController)LuaScriptMgr.GetNetObject(L, 2, typeof(Anim.AnimController));
		Anim.Config.AnimTemplate arg1 = (Anim.Config.AnimTemplate)LuaScriptMgr.GetNetObject(L, 3, typeof(Anim.Config.AnimTemplate));
		obj.OnAnimFinishPlay(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAnimSkipPlay(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 3);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		Anim.AnimController arg0 = (Anim.AnimController)LuaScriptMgr.GetNetObject(L, 2, typeof(Anim.AnimController));
		Anim.Config.AnimTemplate arg1 = (Anim.Config.AnimTemplate)LuaScriptMgr.GetNetObject(L, 3, typeof(Anim.Config.AnimTemplate));
		obj.OnAnimSkipPlay(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int KillAllAnims(IntPtr L)
    {
		// Takes only the instance and pushes no result, so Lua receives no return value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Anim.AnimManager obj = (Anim.AnimManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.AnimManager");
		obj.KillAllAnims();
		return 0;
	}

	/// <summary>
	/// Shared by GetClassType; it holds the bound type itself, so every call pushes the same Type
	/// object.
	/// </summary>
	static Type classType = typeof(Anim.AnimManager);
}
