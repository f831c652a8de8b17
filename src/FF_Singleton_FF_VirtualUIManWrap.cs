/*
 * Publishes CALTAVIA.Singleton<CALTAVIA.VirtualUIMan> to Lua. Register attaches New, GetClassType
 * and a read-only Instance field to a Lua state, and each callback answers a script call through
 * that state's stack.
 */
using LuaInterface;

public class FF_Singleton_FF_VirtualUIManWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Singleton_FF_VirtualUIMan),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};
		LuaScriptMgr.RegisterLib(L, "FF_Singleton_FF_VirtualUIMan", typeof(CALTAVIA.Singleton<CALTAVIA.VirtualUIMan>), regs, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks these static methods so that native Lua code can call them as C
	/// functions, which ahead-of-time compiled builds such as IL2CPP rely on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Singleton_FF_VirtualUIMan(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Singleton<CALTAVIA.VirtualUIMan> obj = new CALTAVIA.Singleton<CALTAVIA.VirtualUIMan>();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// An argument count other than zero ends here with a Lua error naming New.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Singleton<FF.VirtualUIMan>.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, CALTAVIA.Singleton<CALTAVIA.VirtualUIMan>.Instance);
		return 1;
	}

	static System.Type classType = typeof(CALTAVIA.Singleton<CALTAVIA.VirtualUIMan>);
}
