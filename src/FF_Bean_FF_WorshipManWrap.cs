/*
 * Publishes CALTAVIA.Bean<CALTAVIA.WorshipMan> to Lua as FF_Bean_FF_WorshipMan. Register installs
 * four methods and an Instance field, and must be called on the Lua state before scripts use them.
 * New raises an error. CreateInstance and Instance return objects produced by the static members
 * of the Bean type, and GetClassType returns the cached classType.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_WorshipManWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_FF_WorshipMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_WorshipMan", typeof(CALTAVIA.Bean<CALTAVIA.WorshipMan>), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_FF_WorshipMan(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Bean<FF.WorshipMan> class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.WorshipMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		// Any argument count other than zero is rejected before CreateInstance runs.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.WorshipMan o = CALTAVIA.Bean<CALTAVIA.WorshipMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf resolves index 1 to the Bean object, with the quoted type name used
		// when it reports a bad self.
		CALTAVIA.Bean<CALTAVIA.WorshipMan> obj = (CALTAVIA.Bean<CALTAVIA.WorshipMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.WorshipMan>");
		obj.OnInit();
		return 0;
	}

	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.WorshipMan>);
}
