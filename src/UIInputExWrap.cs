/*
 * Exposes UIInputEx to Lua as the "UIInputEx" library, with UIInput as its base type, a New that
 * only raises a Lua error, a class-type getter and an __eq metamethod.
 */
using System;
using LuaInterface;

public class UIInputExWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUIInputEx),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "UIInputEx", typeof(UIInputEx), regs, fields, typeof(UIInput));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIInputEx(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UIInputEx class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Arguments that are not a UnityEngine.Object become null through as, so two such values
		// compare equal; Unity's overloaded == also treats a destroyed object as equal to null.
		UnityEngine.Object lhs = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object rhs = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = lhs == rhs;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static Type classType = typeof(UIInputEx);
}
