/*
 * Gives Lua the same binding as the Vector2 variant but for the float instantiation: a New that
 * fails with a Lua error, a GetClassType returning the closed generic Type, and AnimationBase as
 * the registered base type.
 */
using System;
using LuaInterface;

public class EvdeDor_AnimationBaseIntermediate_floatWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateEvdeDor_AnimationBaseIntermediate_float),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "EvdeDor_AnimationBaseIntermediate_float", typeof(CALTAVIA.Unity.AnimationBaseIntermediate<float>), regs, fields, typeof(CALTAVIA.Unity.AnimationBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_AnimationBaseIntermediate_float(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Unity.AnimationBaseIntermediate<float> class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Closed generic type that GetClassType hands to Lua and RegisterLib registers under.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.AnimationBaseIntermediate<float>);
}
