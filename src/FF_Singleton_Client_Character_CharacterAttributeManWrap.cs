/*
 * Exposes CALTAVIA.Singleton<Client.Character.CharacterAttributeMan> to Lua scripts under one
 * global name. Register must run on a Lua state before scripts use that name; it hooks up New,
 * GetClassType and a read-only Instance field. Each callback works through the stack of the state
 * L it is handed and returns how many values it pushed.
 */
using LuaInterface;

public class FF_Singleton_Client_Character_CharacterAttributeManWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Singleton_Client_Character_CharacterAttributeMan),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};
		LuaScriptMgr.RegisterLib(L, "FF_Singleton_Client_Character_CharacterAttributeMan", typeof(CALTAVIA.Singleton<Client.Character.CharacterAttributeMan>), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Singleton_Client_Character_CharacterAttributeMan(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New takes no arguments; a call with one or more raises a Lua error instead of
		// constructing.
		if (count == 0)
		{
			CALTAVIA.Singleton<Client.Character.CharacterAttributeMan> obj = new CALTAVIA.Singleton<Client.Character.CharacterAttributeMan>();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Singleton<Client.Character.CharacterAttributeMan>.New");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Singleton<Client.Character.CharacterAttributeMan>.Instance);
		return 1;
	}

	static System.Type classType = typeof(CALTAVIA.Singleton<Client.Character.CharacterAttributeMan>);
}
