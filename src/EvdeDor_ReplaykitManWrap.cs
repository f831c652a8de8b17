/*
 * Exposes CALTAVIA.Unity.ReplaykitMan to Lua scripts under the name FF.Unity.ReplaykitMan through
 * the LuaInterface binding layer. Register must run for a Lua state before scripts in it can use
 * that name. It hands LuaScriptMgr a table that pairs each Lua-visible name with a static callback
 * in this class. The instance callbacks share one pattern: check the argument count, fetch the C#
 * object from stack slot 1, read any extra argument, call the matching ReplaykitMan method and
 * push its bool or int result back to Lua.
 */
using LuaInterface;
using System;

public class EvdeDor_ReplaykitManWrap
{
	/// <summary>
	/// Scripts see the strings in regs, not the C# method names, so renaming a string changes the
	/// script API even though the callback it points to stays the same.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsSupportRelaykit", IsSupportRelaykit),
			new LuaMethod("StartReplaykitRecording", StartReplaykitRecording),
			new LuaMethod("StopReplaykitRecording", StopReplaykitRecording),
			new LuaMethod("DisplayReplaykitRecordingContent", DisplayReplaykitRecordingContent),
			new LuaMethod("IsReplaykitRecording", IsReplaykitRecording),
			new LuaMethod("IsSupportReplaykitBroadcast", IsSupportReplaykitBroadcast),
			new LuaMethod("StartReplaykitBroadcasting", StartReplaykitBroadcasting),
			new LuaMethod("StopReplaykitBroadcasting", StopReplaykitBroadcasting),
			new LuaMethod("PauseReplaykitBroadcasting", PauseReplaykitBroadcasting),
			new LuaMethod("ResumeReplaykitBroadcasting", ResumeReplaykitBroadcasting),
			new LuaMethod("IsReplaykitBroadcasting", IsReplaykitBroadcasting),
			new LuaMethod("IsReplaykitBroadcastingPaused", IsReplaykitBroadcastingPaused),
			new LuaMethod("New", _CreateEvdeDor_ReplaykitMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// No fields or properties are bound, so this table stays empty.
		LuaField[] fields = new LuaField[]
		{
		};

		// The last argument passes CALTAVIA.Bean<CALTAVIA.Unity.ReplaykitMan> as the base type
		// that is registered along with the library.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.ReplaykitMan", typeof(CALTAVIA.Unity.ReplaykitMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.Unity.ReplaykitMan>));
	}
	
	/// <summary>
	/// Backs Lua's New. Only a call with no arguments builds an object and pushes it as the single
	/// result; any other count, such as New(x) with a count of 1, raises a Lua error that names the
	/// method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_ReplaykitMan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Unity.ReplaykitMan obj = new CALTAVIA.Unity.ReplaykitMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
			
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.ReplaykitMan.New");
		return 0;
	}

	/// <summary>
	/// Pushes the cached classType field as one result, so every call hands back the same Type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSupportRelaykit(IntPtr L)
	{
		// The count includes the object itself in slot 1, so 1 means a colon call such as
		// obj:IsSupportRelaykit() with nothing after it.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf resolves slot 1 to the C# instance, and the cast requires that instance
		// to be a ReplaykitMan.
		CALTAVIA.Unity.ReplaykitMan obj = (CALTAVIA.Unity.ReplaykitMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ReplaykitMan");
		bool o = obj.IsSupportRelaykit();
		LuaScriptMgr.Push(L, o);
		// Returning 1 tells Lua that exactly one value was pushed.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartReplaykitRecording(IntPtr L)
	{
		// Two slots are needed here: the object and one flag, as in
		// obj:StartReplaykitRecording(true).
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ReplaykitMan obj = (CALTAVIA.Unity.ReplaykitMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ReplaykitMan");
		// Slot 2 is read as a boolean and forwarded unchanged to the instance method.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// The int that ReplaykitMan returns is pushed as a Lua number and is not interpreted here.
		int o = obj.StartReplaykitRecording(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopReplaykitRecording(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ReplaykitMan obj = (CALTAVIA.Unity.ReplaykitMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ReplaykitMan");
		int o = obj.StopReplaykitRecording();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DisplayReplaykitRecordingContent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ReplaykitMan obj = (CALTAVIA.Unity.ReplaykitMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ReplaykitMan");
		int o = obj.DisplayReplaykitRecordingContent();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsReplaykitRecording(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ReplaykitMan obj = (CALTAVIA.Unity.ReplaykitMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ReplaykitMan");
		bool o = obj.IsReplaykitRecording();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSupportReplaykitBroadcast(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ReplaykitMan obj = (CALTAVIA.Unity.ReplaykitMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ReplaykitMan");
		bool o = obj.IsSupportReplaykitBroadcast();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartReplaykitBroadcasting(IntPtr L)
	{
		// Unlike the recording start, the broadcast start takes no flag, so its count is 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ReplaykitMan obj = (CALTAVIA.Unity.ReplaykitMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ReplaykitMan");
		int o = obj.StartReplaykitBroadcasting();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopReplaykitBroadcasting(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ReplaykitMan obj = (CALTAVIA.Unity.ReplaykitMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ReplaykitMan");
		int o = obj.StopReplaykitBroadcasting();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PauseReplaykitBroadcasting(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ReplaykitMan obj = (CALTAVIA.Unity.ReplaykitMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ReplaykitMan");
		// This wrapper does no state check of its own, so a pause before any start is passed
		// straight to ReplaykitMan.
		int o = obj.PauseReplaykitBroadcasting();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResumeReplaykitBroadcasting(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ReplaykitMan obj = (CALTAVIA.Unity.ReplaykitMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ReplaykitMan");
		// Resume likewise forwards the call and returns the int result as is.
		int o = obj.ResumeReplaykitBroadcasting();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsReplaykitBroadcasting(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ReplaykitMan obj = (CALTAVIA.Unity.ReplaykitMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ReplaykitMan");
		bool o = obj.IsReplaykitBroadcasting();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsReplaykitBroadcastingPaused(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ReplaykitMan obj = (CALTAVIA.Unity.ReplaykitMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ReplaykitMan");
		// Pushed as a Lua boolean.
		bool o = obj.IsReplaykitBroadcastingPaused();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Set once, when the class is first used, and read by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.ReplaykitMan);


}
