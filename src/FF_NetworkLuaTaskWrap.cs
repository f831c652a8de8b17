/*
 * Exposes a network task type to Lua scripts under the table name "FF.NetworkLuaTask", with
 * CALTAVIA.NetworkTask named as its base type. Register pairs each Lua-visible name with a static
 * callback and hands that table, plus two read-only fields, to LuaScriptMgr.RegisterLib. Each
 * callback reads its arguments from the Lua stack by position, with the target object at index 1
 * for instance members. It then calls the matching C# member and returns how many values it pushed
 * back onto the stack.
 */
using System;
using LuaInterface;
using UnityEngine;

public class FF_NetworkLuaTaskWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry binds a Lua-visible name to a callback in this class. "New" acts as the
		// constructor and "GetClassType" returns the wrapped C# type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SendLuaProtocol", SendLuaProtocol),
			new LuaMethod("SetAccept", SetAccept),
			new LuaMethod("SetReject", SetReject),
			new LuaMethod("OnResponse", OnResponse),
			new LuaMethod("OnAnswerDropped", OnAnswerDropped),
			new LuaMethod("OnUserOffline", OnUserOffline),
			new LuaMethod("OnUserLogout", OnUserLogout),
			new LuaMethod("New", _CreateFF_NetworkLuaTask),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Both fields pass null as the setter, so Lua scripts can read them but cannot assign
		// them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("receivedProtocol", get_receivedProtocol, null),
			new LuaField("backgroundTask", get_backgroundTask, null),
		};

		// The last argument names CALTAVIA.NetworkTask as the base type, which is the same type
		// FF_NetworkTaskWrap registers as "FF.NetworkTask".
		LuaScriptMgr.RegisterLib(L, "FF.NetworkLuaTask", typeof(CALTAVIA.NetworkLuaTask), regs, fields, typeof(CALTAVIA.NetworkTask));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_NetworkLuaTask(IntPtr L)
	{
		// Only exactly two arguments are accepted: a string at index 1 and a boolean at index 2.
		// There is no self slot because New is called on the table, for example
		// FF.NetworkLuaTask.New(name, true). Any other count raises a Lua error rather than trying
		// another overload.
		if (LuaDLL.lua_gettop(L) == 2)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
			var obj = new CALTAVIA.NetworkLuaTask(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one value, the new task object, was pushed.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.NetworkLuaTask.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// classType is the static field at the end of this class, so every call pushes the same
		// Type object.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_receivedProtocol(IntPtr L)
	{
		// Field getters take the instance from index 1 through GetLuaObject, with no
		// registration-name check. NilTargetError reports the field name when that slot holds no
		// object.
		CALTAVIA.NetworkLuaTask obj = (CALTAVIA.NetworkLuaTask)LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) LuaScriptMgr.NilTargetError(L, "receivedProtocol");
		LuaScriptMgr.Push(L, obj.receivedProtocol);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_backgroundTask(IntPtr L)
	{
		CALTAVIA.NetworkLuaTask obj = (CALTAVIA.NetworkLuaTask)LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) LuaScriptMgr.NilTargetError(L, "backgroundTask");
		LuaScriptMgr.Push(L, obj.backgroundTask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendLuaProtocol(IntPtr L)
	{
		// The count includes self, so the method takes two real arguments and is called with colon
		// syntax, for example task:SendLuaProtocol(proto, flag).
		LuaScriptMgr.CheckArgsCount(L, 3);
		// GetNetObjectSelf checks index 1 against the "FF.NetworkLuaTask" registration name,
		// unlike the field getters above.
		CALTAVIA.NetworkLuaTask obj = (CALTAVIA.NetworkLuaTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkLuaTask");
		LANRAREL.IO.LuaProtocol arg0 = (LANRAREL.IO.LuaProtocol)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.IO.LuaProtocol));
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SendLuaProtocol(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAccept(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.NetworkLuaTask obj = (CALTAVIA.NetworkLuaTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkLuaTask");
		// GetVarObject accepts any Lua value as a plain object, so no type is enforced on the
		// accepted value here.
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		obj.SetAccept(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetReject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.NetworkLuaTask obj = (CALTAVIA.NetworkLuaTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkLuaTask");
		// Lua passes numbers as doubles. They are cast to int and then to the FFResult enum, so a
		// fraction is dropped: 2.7 becomes 2, then FFResult value 2.
		CALTAVIA.FFResult arg0 = (CALTAVIA.FFResult)(int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.SetReject(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnResponse(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.NetworkLuaTask obj = (CALTAVIA.NetworkLuaTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkLuaTask");
		LANRAREL.IO.Protocol arg0 = (LANRAREL.IO.Protocol)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.IO.Protocol));
		obj.OnResponse(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAnswerDropped(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.NetworkLuaTask obj = (CALTAVIA.NetworkLuaTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkLuaTask");
		obj.OnAnswerDropped();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUserOffline(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.NetworkLuaTask obj = (CALTAVIA.NetworkLuaTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkLuaTask");
		// Unlike FFResult in SetReject, RejectReason is fetched as a typed object, not read as a
		// number, so the Lua caller must pass a RejectReason object.
		CALTAVIA.RejectReason arg0 = (CALTAVIA.RejectReason)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.RejectReason));
		obj.OnUserOffline(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUserLogout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.NetworkLuaTask obj = (CALTAVIA.NetworkLuaTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkLuaTask");
		obj.OnUserLogout();
		return 0;
	}

	/// <summary>
	/// This field is read by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.NetworkLuaTask);
}
