/*
 * Exposes CALTAVIA.ActivityAppealMan to Lua as "FF.ActivityAppealMan". It registers three instance
 * methods, a zero-argument constructor and three properties through LuaScriptMgr.RegisterLib, with
 * Bean<ActivityAppealMan> as the base type. Two properties, UpdateAppeal and RefreshAppeal, hold
 * FFAction callbacks. Their setters accept either a Lua function, which gets wrapped in a C#
 * lambda, or an FFAction object already held by Lua. The instance methods take only the instance
 * and return nothing to Lua.
 */
using System;
using LuaInterface;
using CALTAVIA;

public class FF_ActivityAppealManWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] members = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("Appeal", Appeal),
			new LuaMethod("OnSecondTickEvent", OnSecondTickEvent),
			new LuaMethod("New", _CreateFF_ActivityAppealMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("UpdateAppeal", get_UpdateAppeal, set_UpdateAppeal),
			new LuaField("RefreshAppeal", get_RefreshAppeal, set_RefreshAppeal),
			new LuaField("CurrentAppeal", get_CurrentAppeal, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ActivityAppealMan", typeof(CALTAVIA.ActivityAppealMan), members, fields, typeof(CALTAVIA.Bean<CALTAVIA.ActivityAppealMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ActivityAppealMan(IntPtr L)
	{
		// Only the zero-argument form is supported, so calling New with any argument raises a Lua
		// error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ActivityAppealMan obj = new CALTAVIA.ActivityAppealMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ActivityAppealMan.New");
		return 0;
	}

	static Type classType = typeof(CALTAVIA.ActivityAppealMan);
    
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateAppeal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ActivityAppealMan obj = (CALTAVIA.ActivityAppealMan)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "UpdateAppeal");

        // The callback is pushed as a plain Delegate. A Lua function stored through the setter
        // comes back as the wrapping lambda, not as the original function.
        LuaScriptMgr.Push(L, (Delegate)obj.UpdateAppeal);
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RefreshAppeal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ActivityAppealMan obj = (CALTAVIA.ActivityAppealMan)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "RefreshAppeal");

        LuaScriptMgr.Push(L, (Delegate)obj.RefreshAppeal);
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentAppeal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ActivityAppealMan obj = (CALTAVIA.ActivityAppealMan)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "CurrentAppeal");
        
        // CurrentAppeal has a null setter in the field table, so this getter is its only access
        // path.
        LuaScriptMgr.PushObject(L, obj.CurrentAppeal);
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UpdateAppeal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ActivityAppealMan obj = (CALTAVIA.ActivityAppealMan)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "UpdateAppeal");

		// The type of the assigned value decides the branch. A Lua function is converted with
		// ToLuaFunction and captured by a parameterless lambda, which calls it with no arguments
		// each time the FFAction is invoked. Any other value goes through GetNetObject with
		// FFAction as the expected type.
		LuaTypes op = LuaDLL.lua_type(L, 3);
	    
	    if (op == LuaTypes.LUA_TFUNCTION)
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.UpdateAppeal = () =>
            {
                func.Call();
            };
        }
        else
        {
            obj.UpdateAppeal = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
        }
        
        return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RefreshAppeal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ActivityAppealMan obj = (CALTAVIA.ActivityAppealMan)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "RefreshAppeal");

		LuaTypes op = LuaDLL.lua_type(L, 3);
	    
	    if (op == LuaTypes.LUA_TFUNCTION)
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            // Same conversion as set_UpdateAppeal, applied to RefreshAppeal.
            obj.RefreshAppeal = () =>
            {
                func.Call();
            };
        }
        else
        {
            obj.RefreshAppeal = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
        }
        
        return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// Each method here takes just the instance, so exactly one argument is expected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ActivityAppealMan obj = (CALTAVIA.ActivityAppealMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ActivityAppealMan");
		obj.OnInit();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Appeal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ActivityAppealMan obj = (CALTAVIA.ActivityAppealMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ActivityAppealMan");
		obj.Appeal();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSecondTickEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ActivityAppealMan obj = (CALTAVIA.ActivityAppealMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ActivityAppealMan");
		obj.OnSecondTickEvent();
		return 0;
	}
}
