/*
 * Registers CALTAVIA.ConfItemNormal with Lua as FF.ConfItemNormal, exposing only a zero-argument
 * New and GetClassType.
 */
using System;
using LuaInterface;

public class FF_ConfItemNormalWrap
{
	static Type classType = typeof(CALTAVIA.ConfItemNormal);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
new LuaMethod("New", _CreateFF_ConfItemNormal),
new LuaMethod("GetClassType", GetClassType),
		};

		// Left empty, so this wrapper registers no get_/set_ callbacks of its own for the type.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfItemNormal", typeof(CALTAVIA.ConfItemNormal), regs, fields, typeof(CALTAVIA.ConfItem));
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItemNormal(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Any argument passed to New, for example New(1), makes count nonzero and triggers the Lua
		// error below.
		if (count == 0)
		{
			CALTAVIA.ConfItemNormal obj = new CALTAVIA.ConfItemNormal();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItemNormal.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
