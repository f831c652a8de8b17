/*
 * Exposes CALTAVIA.Singleton<CALTAVIA.Game.UIAppendedModelMan> to Lua scripts. Register fills a
 * method table (New, GetClassType) and a field table (a getter-only Instance), then hands both to
 * RegisterLib with the type and an object base type. The callbacks read arguments off, and push
 * results onto, the stack of whichever Lua state calls them.
 */
using LuaInterface;

public class FF_Singleton_FF_Game_UIAppendedModelManWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Singleton_FF_Game_UIAppendedModelMan),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};
		LuaScriptMgr.RegisterLib(L, "FF_Singleton_FF_Game_UIAppendedModelMan", typeof(CALTAVIA.Singleton<CALTAVIA.Game.UIAppendedModelMan>), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Singleton_FF_Game_UIAppendedModelMan(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Singleton<CALTAVIA.Game.UIAppendedModelMan> obj = new CALTAVIA.Singleton<CALTAVIA.Game.UIAppendedModelMan>();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that the new object is the single result left on the stack.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Singleton<FF.Game.UIAppendedModelMan>.New");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Singleton<CALTAVIA.Game.UIAppendedModelMan>.Instance);
		return 1;
	}

	static System.Type classType = typeof(CALTAVIA.Singleton<CALTAVIA.Game.UIAppendedModelMan>);
}
