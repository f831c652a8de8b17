/*
 * Binds CALTAVIA.Bean<CALTAVIA.HeroFashionMan> to the Lua global FF_Bean_FF_HeroFashionMan. Lua
 * calls each registered callback with the state L, and the callback pulls its arguments off the
 * stack and works on the holder. It returns how many values it pushed: 1 for GetClassType,
 * Instance and CreateInstance, and 0 for OnInit and New.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_HeroFashionManWrap
{
    public static void Register(IntPtr L)
    {
        // These names are the keys scripts use; New is bound to the constructor stub that rejects
        // construction.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CreateInstance", CreateInstance),
            new LuaMethod("OnInit", OnInit),
            new LuaMethod("New", _CreateFF_Bean_FF_HeroFashionMan),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_HeroFashionMan", typeof(CALTAVIA.Bean<CALTAVIA.HeroFashionMan>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Bean_FF_HeroFashionMan(IntPtr L)
    {
        LuaDLL.luaL_error(L, "FF.Bean<FF.HeroFashionMan> class does not have a constructor function");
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
        LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.HeroFashionMan>.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateInstance(IntPtr L)
    {
        // The count check runs before Bean.CreateInstance, so a call with arguments fails without
        // creating anything.
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.HeroFashionMan o = CALTAVIA.Bean<CALTAVIA.HeroFashionMan>.CreateInstance();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnInit(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The receiver must be a Bean<HeroFashionMan> for the cast to hold.
        CALTAVIA.Bean<CALTAVIA.HeroFashionMan> obj = (CALTAVIA.Bean<CALTAVIA.HeroFashionMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.HeroFashionMan>");
        obj.OnInit();
        return 0;
    }

    static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.HeroFashionMan>);
}
