/*
 * Publishes Bean<ModuleMan> to Lua under the library name FF_Bean_FF_ModuleMan. Register has to
 * run on a Lua state before scripts use that name. It binds each script-visible name to a static
 * callback, adds a read-only Instance field and gives object as the base type. Every callback
 * reads its inputs from the Lua stack L and returns the count of values it pushed.
 */
using LuaInterface;

public class FF_Bean_FF_ModuleManWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_FF_ModuleMan),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_ModuleMan", typeof(CALTAVIA.Bean<CALTAVIA.ModuleMan>), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_Bean_FF_ModuleMan(System.IntPtr L)
	{
		// A script that calls New gets this Lua error rather than an object, so CreateInstance is
		// the way for a script to obtain one.
		LuaDLL.luaL_error(L, "FF.Bean<FF.ModuleMan> class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.ModuleMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateInstance(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.ModuleMan o = CALTAVIA.Bean<CALTAVIA.ModuleMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnInit(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Bean<CALTAVIA.ModuleMan> obj = (CALTAVIA.Bean<CALTAVIA.ModuleMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.ModuleMan>");
		obj.OnInit();
		return 0;
	}

	static System.Type classType = typeof(CALTAVIA.Bean<CALTAVIA.ModuleMan>);
}
