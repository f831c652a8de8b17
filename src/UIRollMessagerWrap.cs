/*
 * Exposes a UIRollMessager component to Lua scripts by registering a library of static callbacks
 * that Lua calls with the component and any arguments on the Lua stack. Register builds the method
 * and field tables, and each callback unwraps its argument at stack index 1 as the target,
 * forwards to the component's own method or field, and pushes any result back. Each callback
 * returns how many values it pushed for Lua to receive. The static classType field holds the Type
 * that GetClassType hands back to scripts.
 */
using System;
using LuaInterface;

public class UIRollMessagerWrap
{
	public static void Register(System.IntPtr L)
	{
		// Names on the left are the keys Lua scripts use; "New" maps to a callback that only
		// raises an error, and "__eq" sets how Lua compares two wrapped objects with ==.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("TryBeginShowMessage", TryBeginShowMessage),
			new LuaMethod("Add", Add),
			new LuaMethod("AddRage", AddRage),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateUIRollMessager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter and a setter, so all six members here can be both read and
		// assigned from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("speed", get_speed, set_speed),
			new LuaField("connectType", get_connectType, set_connectType),
			new LuaField("timeInterval", get_timeInterval, set_timeInterval),
			new LuaField("org", get_org, set_org),
			new LuaField("LabPool", get_LabPool, set_LabPool),
			new LuaField("Messager", get_Messager, set_Messager),
		};

		// Binds both tables under the global name UIRollMessager and names MonoBehaviour as the
		// base type for the registration.
		LuaScriptMgr.RegisterLib(L, "UIRollMessager", typeof(UIRollMessager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIRollMessager(IntPtr L)
	{
		// Every call to New ends in a Lua error, so Lua code has to obtain an existing component
		// rather than construct one.
		LuaDLL.luaL_error(L, "UIRollMessager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_speed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRollMessager obj = (UIRollMessager)o;
		// A target that is not a UIRollMessager fails the cast, so only a null target reaches the
		// nil check and its error names the field.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "speed");
		LuaScriptMgr.Push(L, obj.speed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_connectType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRollMessager obj = (UIRollMessager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "connectType");
		// The enum travels to Lua as its underlying int, so scripts see a number, not a name.
		LuaScriptMgr.Push(L, (int)obj.connectType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_timeInterval(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRollMessager obj = (UIRollMessager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "timeInterval");
		LuaScriptMgr.Push(L, obj.timeInterval);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_org(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRollMessager obj = (UIRollMessager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "org");
		// Casting to UnityEngine.Object selects the Push overload for Unity objects rather than
		// the one for plain .NET objects.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.org);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LabPool(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRollMessager obj = (UIRollMessager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LabPool");
		// PushObject is used because LabPool is an interface type, not a Unity object or a
		// primitive.
		LuaScriptMgr.PushObject(L, obj.LabPool);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Messager(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRollMessager obj = (UIRollMessager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Messager");
		LuaScriptMgr.PushObject(L, obj.Messager);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_speed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRollMessager obj = (UIRollMessager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "speed");
		// The setter reads the new value at stack index 3. Lua numbers arrive as doubles and the
		// cast truncates toward zero, so assigning 2.9 stores 2 and -1.5 stores -1.
		obj.speed = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_connectType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRollMessager obj = (UIRollMessager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "connectType");
		// The number is cast straight to the enum with no range check, so any integer is stored
		// even if no ConnectType member has that value.
		obj.connectType = (UIRollMessager.ConnectType)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_timeInterval(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRollMessager obj = (UIRollMessager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "timeInterval");
		obj.timeInterval = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_org(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRollMessager obj = (UIRollMessager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "org");
		// GetUnityObject is asked for a UILabel, matching the type of the org field.
		obj.org = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LabPool(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRollMessager obj = (UIRollMessager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LabPool");
		obj.LabPool = (ILabelCreater)LuaScriptMgr.GetNetObject(L, 3, typeof(ILabelCreater));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Messager(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRollMessager obj = (UIRollMessager)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Messager");
		obj.Messager = (IMessager)LuaScriptMgr.GetNetObject(L, 3, typeof(IMessager));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// The count includes the target itself, so Init takes the component plus two arguments:
		// the IMessager first, then the ILabelCreater.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIRollMessager obj = (UIRollMessager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIRollMessager");
		IMessager arg0 = (IMessager)LuaScriptMgr.GetNetObject(L, 2, typeof(IMessager));
		ILabelCreater arg1 = (ILabelCreater)LuaScriptMgr.GetNetObject(L, 3, typeof(ILabelCreater));
		obj.Init(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryBeginShowMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIRollMessager obj = (UIRollMessager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIRollMessager");
		// The bool result is pushed back so Lua receives the component's answer as its return
		// value.
		System.Boolean o = obj.TryBeginShowMessage();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIRollMessager obj = (UIRollMessager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIRollMessager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.Add(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddRage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIRollMessager obj = (UIRollMessager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIRollMessager");
		// The list must already exist as a .NET object of type IList<string>; it is fetched as a
		// wrapped object, not built from a Lua table here.
		System.Collections.Generic.IList<string> arg0 = (System.Collections.Generic.IList<string>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<string>));
		obj.AddRage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIRollMessager obj = (UIRollMessager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIRollMessager");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any value that is not a UnityEngine.Object into null before the
		// comparison.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity overloads == for UnityEngine.Object, so a destroyed component compares equal to
		// null here.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static System.Type classType = typeof(UIRollMessager);
}
