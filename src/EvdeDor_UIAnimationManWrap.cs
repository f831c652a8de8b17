using System;
using LuaInterface;

public class EvdeDor_UIAnimationManWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnUserLogout", OnUserLogout),
			new LuaMethod("AddAnim", AddAnim),
			new LuaMethod("RemoveAnim", RemoveAnim),
			new LuaMethod("CanPrepareForPlay", CanPrepareForPlay),
			new LuaMethod("ResetPrevAnim", ResetPrevAnim),
			new LuaMethod("Tick", Tick),
			new LuaMethod("New", _CreateEvdeDor_UIAnimationMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
			new LuaField("IsInAnim", get_IsInAnim, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.UIAnimationMan", typeof(CALTAVIA.Unity.UIAnimationMan), regs, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UIAnimationMan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Unity.UIAnimationMan obj = new CALTAVIA.Unity.UIAnimationMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIAnimationMan.New");
		}

		return 0;
	}

	static Type classType = typeof(CALTAVIA.Unity.UIAnimationMan);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, CALTAVIA.Unity.UIAnimationMan.Instance);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsInAnim(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIAnimationMan obj = (CALTAVIA.Unity.UIAnimationMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsInAnim");
		LuaScriptMgr.Push(L, obj.IsInAnim);

		return 1;
	}

#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int OnUserLogout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UIAnimationMan obj = (CALTAVIA.Unity.UIAnimationMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIAnimationMan");
		obj.OnUserLogout();
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int AddAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIAnimationMan obj = (CALTAVIA.Unity.UIAnimationMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIAnimationMan");
		CALTAVIA.Unity.AnimationBase arg0 = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.AnimationBase));
		obj.AddAnim(arg0);
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int RemoveAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIAnimationMan obj = (CALTAVIA.Unity.UIAnimationMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIAnimationMan");
		CALTAVIA.Unity.AnimationBase arg0 = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.AnimationBase));
		obj.RemoveAnim(arg0);
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int CanPrepareForPlay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIAnimationMan obj = (CALTAVIA.Unity.UIAnimationMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIAnimationMan");
		CALTAVIA.Unity.AnimationBase arg0 = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.AnimationBase));
		bool o = obj.CanPrepareForPlay(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int ResetPrevAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIAnimationMan obj = (CALTAVIA.Unity.UIAnimationMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIAnimationMan");
		CALTAVIA.Unity.AnimationBase arg0 = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.AnimationBase));
		obj.ResetPrevAnim(arg0);
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int Tick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UIAnimationMan obj = (CALTAVIA.Unity.UIAnimationMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIAnimationMan");
		obj.Tick();
		return 0;
	}
}
