/*
 * Exposes CALTAVIA.ConfItemWeddingRingExp to Lua as FF.ConfItemWeddingRingExp, with only a
 * constructor and a type query of its own.
 */
using System;
using LuaInterface;

public class FF_ConfItemWeddingRingExpWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfItemWeddingRingExp),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Empty, so no fields are bound here; the base type handed to RegisterLib is
		// ConfItemEXPMedicine rather than ConfItem.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfItemWeddingRingExp", typeof(CALTAVIA.ConfItemWeddingRingExp), regs, fields, typeof(CALTAVIA.ConfItemEXPMedicine));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItemWeddingRingExp(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// As in the other wrappers, only a zero-argument New creates an object.
		if (count == 0)
		{
			CALTAVIA.ConfItemWeddingRingExp obj = new CALTAVIA.ConfItemWeddingRingExp();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItemWeddingRingExp.New");
		}

		return 0;
	}
		
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(CALTAVIA.ConfItemWeddingRingExp);
}
