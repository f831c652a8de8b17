/*
 * Exposes the base network task type to Lua as "FF.NetworkTask", with typeof(object) as its base.
 * The FF.NetworkLuaTask registration names this type as its own base. Most callbacks take self at
 * index 1 and forward to the task. Debug_IsBackgroundTask and IsLuaTask are static and take the
 * task as an ordinary first argument. OnFinish is the only callback here that accepts a Lua
 * function: it wraps that function in a C# delegate and pushes a task back.
 */
using System;
using LuaInterface;
using UnityEngine;

public class FF_NetworkTaskWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Run", Run),
			new LuaMethod("Process", Process),
			new LuaMethod("OnFinish", OnFinish),
			new LuaMethod("GetResult", GetResult),
			new LuaMethod("GetError", GetError),
			new LuaMethod("FormatDebugTaskName", FormatDebugTaskName),
			new LuaMethod("Debug_IsBackgroundTask", Debug_IsBackgroundTask),
			new LuaMethod("IsLuaTask", IsLuaTask),
			new LuaMethod("OnAnswerDropped", OnAnswerDropped),
			new LuaMethod("OnUserOffline", OnUserOffline),
			new LuaMethod("OnUserLogout", OnUserLogout),
			new LuaMethod("New", _CreateFF_NetworkTask),
			new LuaMethod("GetClassType", GetClassType),
		};

		// All five fields are read-only. "IsAccpeted" is the spelling Lua scripts must use, since
		// it matches the C# member.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Handlers", get_Handlers, null),
			new LuaField("IsFinished", get_IsFinished, null),
			new LuaField("IsAccpeted", get_IsAccpeted, null),
			new LuaField("IsRejected", get_IsRejected, null),
			new LuaField("IsCanceled", get_IsCanceled, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.NetworkTask", typeof(CALTAVIA.NetworkTask), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_NetworkTask(IntPtr L)
	{
		// Only a call with zero arguments creates a task; any other count raises a Lua error.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			var obj = new CALTAVIA.NetworkTask();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.NetworkTask.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Handlers(IntPtr L)
	{
		CALTAVIA.NetworkTask obj = (CALTAVIA.NetworkTask)LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Handlers");
		// Handlers is pushed with PushList, while the status flags below use Push.
		LuaScriptMgr.PushList(L, obj.Handlers);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFinished(IntPtr L)
	{
		CALTAVIA.NetworkTask obj = (CALTAVIA.NetworkTask)LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsFinished");
		LuaScriptMgr.Push(L, obj.IsFinished);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsAccpeted(IntPtr L)
	{
		CALTAVIA.NetworkTask obj = (CALTAVIA.NetworkTask)LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsAccpeted");
		LuaScriptMgr.Push(L, obj.IsAccpeted);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRejected(IntPtr L)
	{
		CALTAVIA.NetworkTask obj = (CALTAVIA.NetworkTask)LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsRejected");
		LuaScriptMgr.Push(L, obj.IsRejected);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCanceled(IntPtr L)
	{
		CALTAVIA.NetworkTask obj = (CALTAVIA.NetworkTask)LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsCanceled");
		LuaScriptMgr.Push(L, obj.IsCanceled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Run(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.NetworkTask obj = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkTask");
		obj.Run();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Process(IntPtr L)
	{
		// Two slots are expected: self and a LANRAREL.IO.Protocol object at index 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.NetworkTask obj = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkTask");
		LANRAREL.IO.Protocol arg0 = (LANRAREL.IO.Protocol)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.IO.Protocol));
		obj.Process(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnFinish(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.NetworkTask obj = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkTask");
		// arg0 starts as null and is filled from slot 2 in one of two ways, chosen by that slot's
		// Lua type.
		System.Action<CALTAVIA.NetworkTask> arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 // A non-function value, such as a delegate already wrapped as userdata, is fetched by
			 // its C# delegate type.
			 arg0 = (System.Action<CALTAVIA.NetworkTask>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<CALTAVIA.NetworkTask>));
		}
		else
		{
			// A Lua function is captured in a closure. Each time the delegate runs, it pushes the
			// task it receives and calls the function with that one argument.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				// The stack height saved by BeginPCall is handed to PCall and EndPCall, so both
				// work relative to the stack as it was before the callback's argument was pushed.
				int top = func.BeginPCall();
				// The closure pushes onto L, the state captured from this OnFinish call, not onto
				// a state passed in when it fires.
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// The task returned by OnFinish is pushed back, so Lua receives a task from
		// task:OnFinish(callback).
		CALTAVIA.NetworkTask o = obj.OnFinish(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetResult(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.NetworkTask obj = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkTask");
		System.Object o = obj.GetResult();
		// GetResult returns a plain object, so PushVarObject picks the Lua form from that object's
		// runtime value.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetError(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.NetworkTask obj = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkTask");
		CALTAVIA.RejectReason o = obj.GetError();
		// The RejectReason is pushed with PushValue, not with the Push or PushObject used
		// elsewhere.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatDebugTaskName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.NetworkTask obj = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkTask");
		System.String o = obj.FormatDebugTaskName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Debug_IsBackgroundTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The task comes from index 1 as a plain argument, not through GetNetObjectSelf, because
		// the C# method is static. It is called as FF.NetworkTask.Debug_IsBackgroundTask(task).
		CALTAVIA.NetworkTask arg0 = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.NetworkTask));
		System.Boolean o = CALTAVIA.NetworkTask.Debug_IsBackgroundTask(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsLuaTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// As above, this is a static call taking the task as its only argument, for example
		// FF.NetworkTask.IsLuaTask(task).
		CALTAVIA.NetworkTask arg0 = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.NetworkTask));
		System.Boolean o = CALTAVIA.NetworkTask.IsLuaTask(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAnswerDropped(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.NetworkTask obj = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkTask");
		obj.OnAnswerDropped();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUserOffline(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.NetworkTask obj = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkTask");
		// RejectReason is fetched as a typed object from index 2, so Lua must pass a RejectReason
		// object rather than a number.
		CALTAVIA.RejectReason arg0 = (CALTAVIA.RejectReason)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.RejectReason));
		obj.OnUserOffline(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUserLogout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.NetworkTask obj = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkTask");
		obj.OnUserLogout();
		return 0;
	}

	/// <summary>
	/// This field is read by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.NetworkTask);
}
