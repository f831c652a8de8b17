/*
 * Exposes the Vector2 instantiation of CALTAVIA.Unity.AnimationBaseIntermediate to Lua. Register
 * installs a library whose New raises a Lua error instead of constructing anything, and whose
 * GetClassType pushes the cached Type, with AnimationBase given as the base type.
 */
using System;
using LuaInterface;

public class EvdeDor_AnimationBaseIntermediate_Vector2Wrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateEvdeDor_AnimationBaseIntermediate_Vector2),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "EvdeDor_AnimationBaseIntermediate_Vector2", typeof(CALTAVIA.Unity.AnimationBaseIntermediate<UnityEngine.Vector2>), regs, fields, typeof(CALTAVIA.Unity.AnimationBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_AnimationBaseIntermediate_Vector2(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Unity.AnimationBaseIntermediate<Vector2> class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Evaluated by the static initializer; GetClassType pushes this Type, which is also the one
	/// passed to RegisterLib.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.AnimationBaseIntermediate<UnityEngine.Vector2>);
}
