/*
 * Exposes CALTAVIA.Bean<ActivityMan> to Lua as FF_Bean_FF_ActivityMan, with the same layout as the
 * ActivityAppealMan wrapper. Static Instance and CreateInstance need no receiver, and OnInit runs
 * on a receiver in slot 1. New only raises an error, so instances reach Lua through the static
 * members.
 */
using UnityEngine;
using LuaInterface;
using System;
public class FF_Bean_FF_ActivityManWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CreateInstance", CreateInstance),
            new LuaMethod("OnInit", OnInit),
            new LuaMethod("New", _CreateFF_Bean_FF_ActivityMan),
            new LuaMethod("GetClassType", GetClassType),
		};

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_ActivityMan", typeof(CALTAVIA.Bean<CALTAVIA.ActivityMan>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Bean_FF_ActivityMan(IntPtr L)
    {
        // Always raises a Lua error, so New cannot create this type from Lua.
        LuaDLL.luaL_error(L, "FF.Bean<FF.ActivityMan> class does not have a constructor function");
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
        // Instance is static and is pushed with no receiver read from the stack.
        LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.ActivityMan>.Instance);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateInstance(IntPtr L)
    {
        // Exactly zero arguments are accepted, so the dot call
        // FF_Bean_FF_ActivityMan.CreateInstance() passes and a colon call fails.
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.ActivityMan o = CALTAVIA.Bean<CALTAVIA.ActivityMan>.CreateInstance();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnInit(IntPtr L)
    {
        // One slot is required, the receiver, and OnInit returns nothing to Lua.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Bean<CALTAVIA.ActivityMan> obj = (CALTAVIA.Bean<CALTAVIA.ActivityMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.ActivityMan>");
        obj.OnInit();
        return 0;
    }

    /// <summary>
    /// Cached Type returned by GetClassType.
    /// </summary>
    static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.ActivityMan>);
}
