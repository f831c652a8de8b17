/*
 * Exposes CALTAVIA.ActivityMan to Lua as "FF.ActivityMan", with Bean<ActivityMan> as its
 * registered base type. Register lists the method callbacks, including a zero-argument constructor
 * and GetClassType, and one property, the OnActivityChanged callback. Each method callback checks
 * the argument count and fetches the instance from stack index 1. It then converts the remaining
 * Lua numbers or booleans to C# types, calls the ActivityMan method and pushes any result. Enum
 * parameters arrive from Lua as plain numbers and are cast through int.
 */
using System;
using LuaInterface;
using CALTAVIA;

public class FF_ActivityManWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] members = new LuaMethod[]
		{
			new LuaMethod("RefreshOrUpdateTaskFinishValue", RefreshOrUpdateTaskFinishValue),
			new LuaMethod("BroadCastChangeEventInWelfare", BroadCastChangeEventInWelfare),
			new LuaMethod("CheckDataTaskItemFinishValueChange", CheckDataTaskItemFinishValueChange),
			new LuaMethod("FormatActivityProgressDescription", FormatActivityProgressDescription),
			new LuaMethod("IsActivityOpened", IsActivityOpened),
			new LuaMethod("IsActivityOpenedById", IsActivityOpenedById),
			new LuaMethod("BroadCastChangeEvent", BroadCastChangeEvent),
			new LuaMethod("OpenAndroidMarket", OpenAndroidMarket),
			new LuaMethod("OpenAppstore", OpenAppstore),
			new LuaMethod("OnApplicationFocus", OnApplicationFocus),
			new LuaMethod("OnChangeNPCIDChanged", OnChangeNPCIDChanged),
			new LuaMethod("New", _CreateFF_ActivityMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnActivityChanged", get_OnActivityChanged, set_OnActivityChanged),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ActivityMan", typeof(CALTAVIA.ActivityMan), members, fields, typeof(CALTAVIA.Bean<CALTAVIA.ActivityMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ActivityMan(IntPtr L)
	{
		// Only New() with no arguments builds an instance; any argument raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ActivityMan obj = new CALTAVIA.ActivityMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ActivityMan.New");
		return 0;
	}

	static Type classType = typeof(CALTAVIA.ActivityMan);
    
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnActivityChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ActivityMan obj = (CALTAVIA.ActivityMan)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "OnActivityChanged");

        // Pushed as a plain Delegate. After a Lua function has been assigned, this returns the
        // wrapping lambda rather than the Lua function itself.
        LuaScriptMgr.Push(L, (Delegate)obj.OnActivityChanged);
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnActivityChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ActivityMan obj = (CALTAVIA.ActivityMan)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "OnActivityChanged");

		// A Lua function is wrapped in a parameterless lambda that calls it on each invocation.
		// Any other value is fetched as an FFAction with GetNetObject.
		LuaTypes op = LuaDLL.lua_type(L, 3);
	    
	    if (op == LuaTypes.LUA_TFUNCTION)
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.OnActivityChanged = () =>
            {
                func.Call();
            };
        }
        else
        {
            obj.OnActivityChanged = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
        }
        
        return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshOrUpdateTaskFinishValue(IntPtr L)
	{
		// Takes four arguments: the instance, a condition type and two integers. Lua numbers are
		// doubles and the int cast truncates toward zero, so 3.9 becomes 3 and -1.5 becomes -1.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.ActivityMan obj = (CALTAVIA.ActivityMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ActivityMan");
		// The number is cast to int and then to the enum. C# does not validate enum casts, so any
		// integer value is accepted as an ObjectiveConditionType.
		CALTAVIA.ObjectiveConditionType arg0 = (CALTAVIA.ObjectiveConditionType)(int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.RefreshOrUpdateTaskFinishValue(arg0,arg1,arg2);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadCastChangeEventInWelfare(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ActivityMan obj = (CALTAVIA.ActivityMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ActivityMan");
		obj.BroadCastChangeEventInWelfare();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckDataTaskItemFinishValueChange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		CALTAVIA.ActivityMan obj = (CALTAVIA.ActivityMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ActivityMan");
		CALTAVIA.ObjectiveConditionType arg0 = (CALTAVIA.ObjectiveConditionType)(int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		// arg4 receives the C# out parameter and is pushed as a second result. For example, if the
		// method returns true and sets arg4 to 5, the Lua caller receives true, 5.
		int arg4;
		bool o = obj.CheckDataTaskItemFinishValueChange(arg0,arg1,arg2,arg3,out arg4);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.Push(L, arg4);
		return 2;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatActivityProgressDescription(IntPtr L)
	{
		// Takes five arguments: the instance, a condition type and three integers. The formatted
		// string is the only result.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.ActivityMan obj = (CALTAVIA.ActivityMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ActivityMan");
		CALTAVIA.ObjectiveConditionType arg0 = (CALTAVIA.ObjectiveConditionType)(int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		string o = obj.FormatActivityProgressDescription(arg0,arg1,arg2,arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsActivityOpened(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ActivityMan obj = (CALTAVIA.ActivityMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ActivityMan");
		// The ActivityType also arrives as a number. IsActivityOpenedById below takes a raw int id
		// instead.
		CALTAVIA.ActivityType arg0 = (CALTAVIA.ActivityType)(int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsActivityOpened(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsActivityOpenedById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ActivityMan obj = (CALTAVIA.ActivityMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ActivityMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsActivityOpenedById(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadCastChangeEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ActivityMan obj = (CALTAVIA.ActivityMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ActivityMan");
		obj.BroadCastChangeEvent();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenAndroidMarket(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ActivityMan obj = (CALTAVIA.ActivityMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ActivityMan");
		// OpenAndroidMarket and OpenAppstore each push the boolean that the C# method returns.
		bool o = obj.OpenAndroidMarket();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenAppstore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ActivityMan obj = (CALTAVIA.ActivityMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ActivityMan");
		bool o = obj.OpenAppstore();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnApplicationFocus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ActivityMan obj = (CALTAVIA.ActivityMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ActivityMan");
		// The focus flag is read from index 2 with GetBoolean.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.OnApplicationFocus(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnChangeNPCIDChanged(IntPtr L)
	{
		// Callbacks that take only the instance and return void push nothing and return 0.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ActivityMan obj = (CALTAVIA.ActivityMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ActivityMan");
		obj.OnChangeNPCIDChanged();
		return 0;
	}
}
