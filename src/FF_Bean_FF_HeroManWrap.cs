/*
 * Registers CALTAVIA.Bean<CALTAVIA.HeroMan> with Lua under the name FF_Bean_FF_HeroMan. Register
 * must be called on a Lua state before scripts use that table. After that, scripts read Instance,
 * call CreateInstance or OnInit, and get the wrapped Type from GetClassType.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_HeroManWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CreateInstance", CreateInstance),
            new LuaMethod("OnInit", OnInit),
            new LuaMethod("New", _CreateFF_Bean_FF_HeroMan),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_HeroMan", typeof(CALTAVIA.Bean<CALTAVIA.HeroMan>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Bean_FF_HeroMan(IntPtr L)
    {
        LuaDLL.luaL_error(L, "FF.Bean<FF.HeroMan> class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // classType is the closed generic Bean<HeroMan>, so scripts get that Type and not
        // HeroMan's.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        // Pushes the holder's current Instance each time it is read from Lua.
        LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.HeroMan>.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateInstance(IntPtr L)
    {
        // No arguments are accepted; the new HeroMan is the one value pushed back.
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.HeroMan o = CALTAVIA.Bean<CALTAVIA.HeroMan>.CreateInstance();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnInit(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Slot 1 holds the self object, which is cast to the holder type before OnInit runs.
        CALTAVIA.Bean<CALTAVIA.HeroMan> obj = (CALTAVIA.Bean<CALTAVIA.HeroMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.HeroMan>");
        obj.OnInit();
        return 0;
    }

    static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.HeroMan>);
}
