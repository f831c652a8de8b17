/*
 * Exposes VersionSyncLuaTask to Lua as FF.VersionSyncLuaTask, registered with VersionSyncTask as
 * its second type and with no fields. Each member callback takes the task from stack slot 1 and
 * its arguments from the following slots, then calls the task. Only New and GetClassType push a
 * value back.
 */
using System;
using LuaInterface;

public class FF_VersionSyncLuaTaskWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]{
			new LuaMethod("SendLuaProtocol", SendLuaProtocol),
			new LuaMethod("OnResponse", OnResponse),
			new LuaMethod("New", _CreateFF_VersionSyncLuaTask),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "FF.VersionSyncLuaTask", typeof(CALTAVIA.VersionSyncLuaTask), methods, fields, typeof(CALTAVIA.VersionSyncTask));
	}

	/// <summary>
	/// New needs exactly one value, the tag string. FF.VersionSyncLuaTask.New(), or a call with two
	/// values, raises a Lua error instead of building a task.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_VersionSyncLuaTask(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.String ___tag = LuaScriptMgr.GetLuaString(L, 1);
			CALTAVIA.VersionSyncLuaTask obj = new CALTAVIA.VersionSyncLuaTask(___tag);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.VersionSyncLuaTask.New");
		return 0;
	}

	static Type classType = typeof(CALTAVIA.VersionSyncLuaTask);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendLuaProtocol(IntPtr L)
	{
		// Three slots are required because a colon call task:SendLuaProtocol(p, true) places the
		// task at 1, p at 2 and true at 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VersionSyncLuaTask obj = (CALTAVIA.VersionSyncLuaTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VersionSyncLuaTask");
		LANRAREL.IO.LuaProtocol arg0 = (LANRAREL.IO.LuaProtocol)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.IO.LuaProtocol));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SendLuaProtocol(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnResponse(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VersionSyncLuaTask obj = (CALTAVIA.VersionSyncLuaTask)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VersionSyncLuaTask");
		// Unlike SendLuaProtocol, this accepts any LANRAREL.IO.Protocol, not just a LuaProtocol.
		LANRAREL.IO.Protocol arg0 = (LANRAREL.IO.Protocol)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.IO.Protocol));
		obj.OnResponse(arg0);
		return 0;
	}
}
