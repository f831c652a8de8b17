/*
 * Registers CALTAVIA.DataItemProp with Lua as FF.DataItemProp over base type CALTAVIA.DataItem,
 * exposing only a zero-argument New and GetClassType.
 */
using System;
using LuaInterface;

public class FF_DataItemPropWrap
{	
	static Type classType = typeof(CALTAVIA.DataItemProp);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_DataItemProp),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The field table is empty, so no DataItemProp-specific properties are exposed.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.DataItemProp", typeof(CALTAVIA.DataItemProp), regs, fields, typeof(CALTAVIA.DataItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_DataItemProp(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Any argument count other than zero raises a Lua error below.
		if (count == 0)
		{
			CALTAVIA.DataItemProp obj = new CALTAVIA.DataItemProp();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataItemProp.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
