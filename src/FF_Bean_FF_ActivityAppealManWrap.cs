/*
 * Exposes CALTAVIA.Bean<ActivityAppealMan> to Lua as FF_Bean_FF_ActivityAppealMan. Instance and
 * CreateInstance reach the static side with no receiver, while OnInit is an instance call that
 * needs a Bean as its receiver. New always raises an error, so Lua obtains objects only through
 * Instance or CreateInstance.
 */
using UnityEngine;
using LuaInterface;
using System;
public class FF_Bean_FF_ActivityAppealManWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CreateInstance", CreateInstance),
            new LuaMethod("OnInit", OnInit),
            new LuaMethod("New", _CreateFF_Bean_FF_ActivityAppealMan),
            new LuaMethod("GetClassType", GetClassType),
		};

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_ActivityAppealMan", typeof(CALTAVIA.Bean<CALTAVIA.ActivityAppealMan>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Bean_FF_ActivityAppealMan(IntPtr L)
    {
        LuaDLL.luaL_error(L, "FF.Bean<FF.ActivityAppealMan> class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        // Reads the static Instance property again on each access, so Lua sees its current value
        // rather than a snapshot.
        LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.ActivityAppealMan>.Instance);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateInstance(IntPtr L)
    {
        // No arguments are allowed, so this must be called with dot syntax; a colon call would add
        // a receiver and fail the count.
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.ActivityAppealMan o = CALTAVIA.Bean<CALTAVIA.ActivityAppealMan>.CreateInstance();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnInit(IntPtr L)
    {
        // The receiver comes from slot 1, as in obj:OnInit(). GetNetObjectSelf checks that slot
        // against the given type name before the cast.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Bean<CALTAVIA.ActivityAppealMan> obj = (CALTAVIA.Bean<CALTAVIA.ActivityAppealMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.ActivityAppealMan>");
        obj.OnInit();
        return 0;
    }

    /// <summary>
    /// Cached Type returned by GetClassType.
    /// </summary>
    static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.ActivityAppealMan>);
}
