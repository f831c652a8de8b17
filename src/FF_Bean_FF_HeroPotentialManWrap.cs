/*
 * Makes CALTAVIA.Bean<CALTAVIA.HeroPotentialMan> available to Lua as FF_Bean_FF_HeroPotentialMan.
 * The callbacks follow the Lua C function contract: they take the state pointer, read arguments
 * from its stack, push results and return how many they pushed.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_HeroPotentialManWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CreateInstance", CreateInstance),
            new LuaMethod("OnInit", OnInit),
            new LuaMethod("New", _CreateFF_Bean_FF_HeroPotentialMan),
            new LuaMethod("GetClassType", GetClassType),
        };

        // One field with a getter and a null setter: Instance can be read from Lua but not set.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_HeroPotentialMan", typeof(CALTAVIA.Bean<CALTAVIA.HeroPotentialMan>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Bean_FF_HeroPotentialMan(IntPtr L)
    {
        // Lua code calling New always gets this error; luaL_error does not return, so the return 0
        // is never reached.
        LuaDLL.luaL_error(L, "FF.Bean<FF.HeroPotentialMan> class does not have a constructor function");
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
        LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.HeroPotentialMan>.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateInstance(IntPtr L)
    {
        // Zero arguments only; the result is pushed as a managed object.
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.HeroPotentialMan o = CALTAVIA.Bean<CALTAVIA.HeroPotentialMan>.CreateInstance();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnInit(IntPtr L)
    {
        // One argument only: the holder passed as self by a colon call.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Bean<CALTAVIA.HeroPotentialMan> obj = (CALTAVIA.Bean<CALTAVIA.HeroPotentialMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.HeroPotentialMan>");
        obj.OnInit();
        return 0;
    }

    static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.HeroPotentialMan>);
}
