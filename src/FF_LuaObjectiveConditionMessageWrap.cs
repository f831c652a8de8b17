/*
 * Exposes the CALTAVIA.LuaObjectiveConditionMessage type to Lua scripts under the name
 * FF.LuaObjectiveConditionMessage. Register builds a table of method callbacks and a getter/setter
 * pair for References, then hands both to LuaScriptMgr.RegisterLib with
 * CALTAVIA.ObjectiveConditionMessage given as the base type. Each callback reads its arguments
 * from the Lua stack by position, calls the matching member, pushes any result and returns how
 * many values it pushed. Scripts get instances from the static NewInst entries, because the "New"
 * entry raises a Lua error.
 */
using System;
using LuaInterface;

public class FF_LuaObjectiveConditionMessageWrap
{
	public static void Register(IntPtr L)
	{
		// These names are the keys Lua scripts call. NewInst picks an overload by argument count,
		// while NewInst__Int32 and NewInst__Int32_Object each call one overload directly.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("GetNewValue", GetNewValue),
			new LuaMethod("NewInst", NewInst),
			new LuaMethod("RefreshData", RefreshData),
			new LuaMethod("RefreshTaskStatus", RefreshTaskStatus),
			new LuaMethod("NewInst__Int32", NewInst__Int32),
			new LuaMethod("NewInst__Int32_Object", NewInst__Int32_Object),
			new LuaMethod("New", _CreateFF_LuaObjectiveConditionMessage),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]{
			new LuaField("References", get_References, set_References),
		};

		LuaScriptMgr.RegisterLib(L, "FF.LuaObjectiveConditionMessage", typeof(CALTAVIA.LuaObjectiveConditionMessage), regs, fields, typeof(CALTAVIA.ObjectiveConditionMessage));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_LuaObjectiveConditionMessage(IntPtr L)
	{
		// This raises a Lua error, so calling New from a script fails instead of building an
		// object.
		LuaDLL.luaL_error(L, "FF.LuaObjectiveConditionMessage class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(CALTAVIA.LuaObjectiveConditionMessage);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_References(IntPtr L)
	{
		// For field accessors, stack slot 1 holds the instance. A nil instance is reported with an
		// error that names the field.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LuaObjectiveConditionMessage obj = (CALTAVIA.LuaObjectiveConditionMessage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "References");
		LuaScriptMgr.PushVarObject(L, obj.References);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_References(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LuaObjectiveConditionMessage obj = (CALTAVIA.LuaObjectiveConditionMessage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "References");
		// The new value is read from slot 3, not slot 2, because an assignment puts the instance,
		// then the field name, then the value on the stack.
		obj.References = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetNewValue(IntPtr L)
	{
		// Exactly three values are expected: the instance, then two numbers. The int casts drop
		// the fraction, so 2.7 becomes 2.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.LuaObjectiveConditionMessage obj = (CALTAVIA.LuaObjectiveConditionMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaObjectiveConditionMessage");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.GetNewValue(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NewInst__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.LuaObjectiveConditionMessage o = CALTAVIA.LuaObjectiveConditionMessage.NewInst(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NewInst(IntPtr L)
	{
		// A count of 1 calls NewInst(int) and a count of 2 calls NewInst(int, object). Any other
		// count falls through to the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.LuaObjectiveConditionMessage o = CALTAVIA.LuaObjectiveConditionMessage.NewInst(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			// GetVarObject takes whatever Lua value sits in slot 2 as the object argument.
			Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
			CALTAVIA.LuaObjectiveConditionMessage o = CALTAVIA.LuaObjectiveConditionMessage.NewInst(arg0,arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.LuaObjectiveConditionMessage.NewInst");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NewInst__Int32_Object(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		CALTAVIA.LuaObjectiveConditionMessage o = CALTAVIA.LuaObjectiveConditionMessage.NewInst(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.LuaObjectiveConditionMessage obj = (CALTAVIA.LuaObjectiveConditionMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaObjectiveConditionMessage");
		// Returning 0 tells Lua that no values come back.
		obj.RefreshData();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshTaskStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LuaObjectiveConditionMessage obj = (CALTAVIA.LuaObjectiveConditionMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaObjectiveConditionMessage");
		// Slot 2 is fetched with IList<int> as the expected type and cast to it before the call.
		System.Collections.Generic.IList<int> arg0 = (System.Collections.Generic.IList<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<int>));
		obj.RefreshTaskStatus(arg0);
		return 0;
	}
}
