/*
 * Exposes CALTAVIA.ObjectiveConditionMessage objects to Lua under the name
 * FF.ObjectiveConditionMessage. Register must run first: it passes LuaScriptMgr.RegisterLib a
 * method table and a property table, and each entry points at one of the static callbacks below.
 * Each callback takes its receiver from Lua stack slot 1 and forwards the call to the wrapped
 * object. The value it returns is how many results it pushed back to Lua. Lua scripts cannot
 * construct these objects; they can only use ones handed to them from C#.
 */
using System;
using LuaInterface;

public class FF_ObjectiveConditionMessageWrap
{
	public static void Register(IntPtr L)
	{
		// Lua method names are bound to the static callbacks here; instance methods are called
		// with colon syntax, so the receiver arrives as the first argument.
		LuaMethod[] regs = new LuaMethod[]{
		new LuaMethod("RefreshData", RefreshData),
		new LuaMethod("RefreshTaskStatus", RefreshTaskStatus),
		new LuaMethod("Recycle", Recycle),
		new LuaMethod("New", _CreateFF_ObjectiveConditionMessage),
		new LuaMethod("GetClassType", GetClassType),
		};
		

		// Each property pairs a getter with a setter, so both Target and ReCompute can be read and
		// assigned from Lua.
		LuaField[] fields = new LuaField[]{
		new LuaField("Target", get_Target, set_Target),
		new LuaField("ReCompute", get_ReCompute, set_ReCompute),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ObjectiveConditionMessage", typeof(CALTAVIA.ObjectiveConditionMessage), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ObjectiveConditionMessage(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.ObjectiveConditionMessage class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Target(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ObjectiveConditionMessage self = (CALTAVIA.ObjectiveConditionMessage)o;

		// A nil or missing receiver is reported through NilTargetError, which is given the
		// property name.
		if (self == null) LuaScriptMgr.NilTargetError(L, "Target");
		// Target is an enum, so it goes to Lua as its integer value; set_Target applies the
		// reverse cast.
		LuaScriptMgr.Push(L, (int)self.Target);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReCompute(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ObjectiveConditionMessage self = (CALTAVIA.ObjectiveConditionMessage)o;

		if (self == null) LuaScriptMgr.NilTargetError(L, "ReCompute");
		LuaScriptMgr.Push(L, self.ReCompute);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Target(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ObjectiveConditionMessage self = (CALTAVIA.ObjectiveConditionMessage)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "Target");
		// The value is in slot 3 because a Lua property assignment passes receiver, key and value.
		// The number is truncated to int before the enum cast, so 2.7 becomes 2, and C# does not
		// reject an integer that has no matching enum member.
		self.Target = (CALTAVIA.ObjectiveConditionType)(int)LuaScriptMgr.GetNumber(L, 3); return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ReCompute(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ObjectiveConditionMessage self = (CALTAVIA.ObjectiveConditionMessage)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "ReCompute");
		self.ReCompute = LuaScriptMgr.GetBoolean(L, 3); return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshData(IntPtr L)
	{
		// The count is checked against 1, which is just the receiver; any extra Lua arguments fail
		// this check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ObjectiveConditionMessage volThis = (CALTAVIA.ObjectiveConditionMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ObjectiveConditionMessage");
		volThis.RefreshData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshTaskStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ObjectiveConditionMessage volThis = (CALTAVIA.ObjectiveConditionMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ObjectiveConditionMessage");
		// Slot 2 is fetched as a CLR object of type IList<int> and passed on unchanged.
		System.Collections.Generic.IList<int> arg0 = (System.Collections.Generic.IList<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<int>));
		volThis.RefreshTaskStatus(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Recycle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ObjectiveConditionMessage volThis = (CALTAVIA.ObjectiveConditionMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ObjectiveConditionMessage");
		// Recycle is forwarded directly, and nothing is pushed back to Lua.
		volThis.Recycle();
		return 0;
	}
	/// <summary>
	/// GetClassType pushes this cached type, so Lua code can get the wrapped CLR type.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ObjectiveConditionMessage);
}
