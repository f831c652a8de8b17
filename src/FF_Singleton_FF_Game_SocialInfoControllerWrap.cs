/*
 * Makes CALTAVIA.Singleton<CALTAVIA.Game.SocialInfoController> reachable from Lua under the name
 * passed to RegisterLib. Register must be called on a Lua state first. After that, scripts calling
 * New or GetClassType, or reading Instance, land in the static callbacks below, which take input
 * from and leave output on that state's stack.
 */
using LuaInterface;

public class FF_Singleton_FF_Game_SocialInfoControllerWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Singleton_FF_Game_SocialInfoController),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};
		LuaScriptMgr.RegisterLib(L, "FF_Singleton_FF_Game_SocialInfoController", typeof(CALTAVIA.Singleton<CALTAVIA.Game.SocialInfoController>), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Singleton_FF_Game_SocialInfoController(System.IntPtr L)
	{
		// lua_gettop gives the number of arguments the script passed; only zero is accepted.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Singleton<CALTAVIA.Game.SocialInfoController> obj = new CALTAVIA.Singleton<CALTAVIA.Game.SocialInfoController>();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Singleton<FF.Game.SocialInfoController>.New");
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
		// Instance is read anew on every access, so scripts see whatever object it returns at that
		// moment.
		LuaScriptMgr.PushObject(L, CALTAVIA.Singleton<CALTAVIA.Game.SocialInfoController>.Instance);
		return 1;
	}

	static System.Type classType = typeof(CALTAVIA.Singleton<CALTAVIA.Game.SocialInfoController>);
}
