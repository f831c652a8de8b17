using System;
using LuaInterface;

public class EvdeDor_UICoverFlowLayoutWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetList", SetList),
			new LuaMethod("Relayout", Relayout),
			new LuaMethod("CenterOn", CenterOn),
			new LuaMethod("New", _CreateEvdeDor_UICoverFlowLayout),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("disappearScaleFactor", get_disappearScaleFactor, set_disappearScaleFactor),
			new LuaField("ActDragFinished", get_ActDragFinished, set_ActDragFinished),
			new LuaField("tooSmallThreshold", get_tooSmallThreshold, set_tooSmallThreshold),
			new LuaField("centerInvterval", get_centerInvterval, set_centerInvterval),
			new LuaField("centerBeginTime", get_centerBeginTime, set_centerBeginTime),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.UICoverFlowLayout", typeof(CALTAVIA.Unity.UICoverFlowLayout), regs, fields, typeof(CALTAVIA.Unity.UIFlowLayout));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UICoverFlowLayout(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Unity.UICoverFlowLayout class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(CALTAVIA.Unity.UICoverFlowLayout);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_disappearScaleFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UICoverFlowLayout obj = (CALTAVIA.Unity.UICoverFlowLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "disappearScaleFactor");
		LuaScriptMgr.Push(L, obj.disappearScaleFactor);

		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ActDragFinished(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UICoverFlowLayout obj = (CALTAVIA.Unity.UICoverFlowLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ActDragFinished");
		LuaScriptMgr.Push(L, obj.ActDragFinished);

		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_tooSmallThreshold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UICoverFlowLayout obj = (CALTAVIA.Unity.UICoverFlowLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "tooSmallThreshold");
		LuaScriptMgr.Push(L, obj.tooSmallThreshold);

		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_centerInvterval(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UICoverFlowLayout obj = (CALTAVIA.Unity.UICoverFlowLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "centerInvterval");
		LuaScriptMgr.Push(L, obj.centerInvterval);

		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_centerBeginTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UICoverFlowLayout obj = (CALTAVIA.Unity.UICoverFlowLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "centerBeginTime");
		LuaScriptMgr.Push(L, obj.centerBeginTime);

		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_disappearScaleFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UICoverFlowLayout obj = (CALTAVIA.Unity.UICoverFlowLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "disappearScaleFactor");
		obj.disappearScaleFactor = (float)LuaScriptMgr.GetNumber(L, 3);

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ActDragFinished(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UICoverFlowLayout target = (CALTAVIA.Unity.UICoverFlowLayout)obj;
		if (target == null)
			LuaScriptMgr.NilTargetError(L, "ActDragFinished");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			target.ActDragFinished = (System.Action<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<System.Int32>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			target.ActDragFinished = (System.Int32 param0)=>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_tooSmallThreshold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UICoverFlowLayout obj = (CALTAVIA.Unity.UICoverFlowLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "tooSmallThreshold");
		obj.tooSmallThreshold = (float)LuaScriptMgr.GetNumber(L, 3);

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_centerInvterval(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UICoverFlowLayout obj = (CALTAVIA.Unity.UICoverFlowLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "centerInvterval");
		obj.centerInvterval = (float)LuaScriptMgr.GetNumber(L, 3);

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_centerBeginTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UICoverFlowLayout obj = (CALTAVIA.Unity.UICoverFlowLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "centerBeginTime");
		obj.centerBeginTime = (float)LuaScriptMgr.GetNumber(L, 3);

		return 0;
	}

#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UICoverFlowLayout obj = (CALTAVIA.Unity.UICoverFlowLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UICoverFlowLayout");
		CALTAVIA.Unity.UIList arg0 = (CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Unity.UIList));
		obj.SetList(arg0);
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int Relayout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UICoverFlowLayout obj = (CALTAVIA.Unity.UICoverFlowLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UICoverFlowLayout");
		obj.Relayout();
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int CenterOn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UICoverFlowLayout obj = (CALTAVIA.Unity.UICoverFlowLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UICoverFlowLayout");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.CenterOn(arg0,arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
