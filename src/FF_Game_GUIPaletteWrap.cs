/*
 * Exposes the GUIPalette component to Lua as FF.Game.GUIPalette, with MonoBehaviour as its base
 * type. It has no fields, and New always raises a Lua error, so Lua only works with palettes that
 * already exist. GetColor and __eq take the instance from stack slot 1.
 */
using System;
using LuaInterface;

public class FF_Game_GUIPaletteWrap
{
	public static void Register(System.IntPtr L)
    {
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetColor", GetColor),
			new LuaMethod("New", _CreateFF_Game_GUIPalette),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIPalette", typeof(CALTAVIA.Game.GUIPalette), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIPalette(IntPtr L)
    {
		LuaDLL.luaL_error(L, "FF.Game.GUIPalette class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Expects exactly the instance and a colour name, and returns one Color value for that name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIPalette obj = (CALTAVIA.Game.GUIPalette)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIPalette");
		string name = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Color o = obj.GetColor(name);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Both operands are cast with as, so anything that is not a UnityEngine.Object becomes null.
	/// Two such values therefore compare equal. Unity's overloaded == also treats a destroyed
	/// object as equal to null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
    { 
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static System.Type classType = typeof(CALTAVIA.Game.GUIPalette);
}
