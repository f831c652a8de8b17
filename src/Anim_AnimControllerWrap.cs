/*
 * Registers Anim.AnimController with Lua under that name, with object as its base type. The only
 * binding, GetClassType, pushes the System.Type and returns 1, the count of results it leaves on
 * the Lua stack.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds Anim.AnimController into Lua, for LuaBinder.Bind.
/// </summary>
public class Anim_AnimControllerWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs ={
            new LuaMethod("GetClassType", GetClassType),
            };

		LuaField[] fields ={
            };

		LuaScriptMgr.RegisterLib(L, "Anim.AnimController", typeof(Anim.AnimController), regs, fields, typeof(object));
	}

	static Type classType = typeof(Anim.AnimController);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
