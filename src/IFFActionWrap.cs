/*
 * Exposes IFFAction to Lua under the name FF.IFFAction, with four callable functions and no
 * fields. Each function reads its arguments off the Lua stack, calls the IFFAction instance passed
 * as the first argument, and pushes one result back. CombineLuaAction and RemoveLuaAction accept
 * either another IFFAction or something convertible to a Delegate. GetDelegate does that
 * conversion, so a Lua function becomes a delegate of the action's own type.
 */
using System;
using LuaInterface;
using CALTAVIA;

/// <summary>
/// Binds IFFAction into Lua, for LuaBinder.Bind. A Lua function given where the interface takes
/// a Delegate is made a delegate of the action's own type (GetActionType).
/// </summary>
public class IFFActionWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CombineLuaAction", CombineLuaAction),
			new LuaMethod("RemoveLuaAction", RemoveLuaAction),
			new LuaMethod("GetActionType", GetActionType),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// The "FF.IFFAction" name registered here is the same one GetNetObjectSelf checks the
		// first argument against in each function below.
		LuaScriptMgr.RegisterLib(L, "FF.IFFAction", typeof(IFFAction), regs, fields, null);
	}

	static Type classType = typeof(IFFAction);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// The returned int is the number of values pushed onto the Lua stack.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CombineLuaAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IFFAction obj = (IFFAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.IFFAction");
		IFFAction o;
		// An IFFAction second argument takes the IFFAction overload. Anything else goes through
		// GetDelegate, which accepts a Lua function or a .NET Delegate object.
		if (LuaScriptMgr.CheckTypes(L, 2, typeof(IFFAction)))
			o = obj.CombineLuaAction((IFFAction)LuaScriptMgr.GetNetObject(L, 2, typeof(IFFAction)));
		else
			o = obj.CombineLuaAction(GetDelegate(L, 2, obj));
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveLuaAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IFFAction obj = (IFFAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.IFFAction");
		IFFAction o;
		if (LuaScriptMgr.CheckTypes(L, 2, typeof(IFFAction)))
			o = obj.RemoveLuaAction((IFFAction)LuaScriptMgr.GetNetObject(L, 2, typeof(IFFAction)));
		else
			o = obj.RemoveLuaAction(GetDelegate(L, 2, obj));
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActionType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IFFAction obj = (IFFAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.IFFAction");
		System.Type o = obj.GetActionType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static Delegate GetDelegate(IntPtr L, int idx, IFFAction obj)
	{
		if (LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TFUNCTION)
			return DelegateFactory.CreateDelegate(obj.GetActionType(), LuaScriptMgr.GetLuaFunction(L, idx));
		// Any argument that is not a Lua function is read as a .NET object of type Delegate.
		return (Delegate)LuaScriptMgr.GetNetObject(L, idx, typeof(Delegate));
	}
}
