/*
 * Binds CALTAVIA.Singleton<CALTAVIA.DialogueMan> into Lua. Once Register has run on a state,
 * scripts can construct the type with New, ask for its System.Type with GetClassType and read
 * Instance. Each callback either pushes exactly one value or raises a Lua error.
 */
using LuaInterface;

public class FF_Singleton_FF_DialogueManWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Singleton_FF_DialogueMan),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};
		LuaScriptMgr.RegisterLib(L, "FF_Singleton_FF_DialogueMan", typeof(CALTAVIA.Singleton<CALTAVIA.DialogueMan>), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Singleton_FF_DialogueMan(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Singleton<CALTAVIA.DialogueMan> obj = new CALTAVIA.Singleton<CALTAVIA.DialogueMan>();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Singleton<FF.DialogueMan>.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached classType field, so the Type lookup happens once when this wrapper
		// type is initialised rather than on every call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, CALTAVIA.Singleton<CALTAVIA.DialogueMan>.Instance);
		return 1;
	}

	static System.Type classType = typeof(CALTAVIA.Singleton<CALTAVIA.DialogueMan>);
}
