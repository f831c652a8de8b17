/*
 * Lets Lua scripts reach CALTAVIA.Singleton<CALTAVIA.Unity.ResourceManAsync>. Register binds a
 * constructor, a type query and the shared Instance to a Lua state. The three static callbacks
 * then answer script calls by checking the argument count and pushing results onto that state's
 * stack.
 */
using LuaInterface;

public class FF_Singleton_EvdeDor_ResourceManAsyncWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Singleton_EvdeDor_ResourceManAsync),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};
		// Scripts find this type under FF_Singleton_EvdeDor_ResourceManAsync; the base type given
		// is object.
		LuaScriptMgr.RegisterLib(L, "FF_Singleton_EvdeDor_ResourceManAsync", typeof(CALTAVIA.Singleton<CALTAVIA.Unity.ResourceManAsync>), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Singleton_EvdeDor_ResourceManAsync(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// Each call constructs a distinct object with new rather than handing back Instance.
			CALTAVIA.Singleton<CALTAVIA.Unity.ResourceManAsync> obj = new CALTAVIA.Singleton<CALTAVIA.Unity.ResourceManAsync>();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Singleton<FF.Unity.ResourceManAsync>.New");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Singleton<CALTAVIA.Unity.ResourceManAsync>.Instance);
		return 1;
	}

	static System.Type classType = typeof(CALTAVIA.Singleton<CALTAVIA.Unity.ResourceManAsync>);
}
