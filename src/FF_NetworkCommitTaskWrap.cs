/*
 * Exposes CALTAVIA.NetworkCommitTask to Lua as "FF.NetworkCommitTask", registered with NetworkTask
 * as its base type and no fields of its own. Lua can call OnAnswerDropped and OnUserLogout on an
 * existing instance, but New only raises an error, so instances have to come from C#.
 */
using System;
using LuaInterface;

public class FF_NetworkCommitTaskWrap
{
	private static Type classType = typeof(CALTAVIA.NetworkCommitTask);

	public static void Register(IntPtr L)
	{
		LuaMethod[] m = new LuaMethod[]
		{
			new LuaMethod("OnAnswerDropped", OnAnswerDropped),
			new LuaMethod("OnUserLogout", OnUserLogout),
			new LuaMethod("New", _CreateFF_NetworkCommitTask),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] f = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.NetworkCommitTask", typeof(CALTAVIA.NetworkCommitTask), m, f, typeof(CALTAVIA.NetworkTask));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_NetworkCommitTask(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.NetworkCommitTask class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAnswerDropped(IntPtr L)
	{
		// Only self is accepted, and the call forwards to the task with no arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.NetworkCommitTask self = (CALTAVIA.NetworkCommitTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkCommitTask");
		self.OnAnswerDropped();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUserLogout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.NetworkCommitTask self = (CALTAVIA.NetworkCommitTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.NetworkCommitTask");
		self.OnUserLogout();
		return 0;
	}
}
