/*
 * Lets Lua scripts reach CALTAVIA.Bean<CALTAVIA.Game.UITipMan> through the global
 * FF_Bean_FF_Game_UITipMan. After Register, scripts call CreateInstance with no arguments, read
 * Instance, or call OnInit with the holder as self. Each callback's int return is the number of
 * values it left on the Lua stack.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_Game_UITipManWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CreateInstance", CreateInstance),
            new LuaMethod("OnInit", OnInit),
            new LuaMethod("New", _CreateFF_Bean_FF_Game_UITipMan),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_Game_UITipMan", typeof(CALTAVIA.Bean<CALTAVIA.Game.UITipMan>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Bean_FF_Game_UITipMan(IntPtr L)
    {
        LuaDLL.luaL_error(L, "FF.Bean<FF.Game.UITipMan> class does not have a constructor function");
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
        LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.Game.UITipMan>.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateInstance(IntPtr L)
    {
        // Zero arguments are required; a stray argument from Lua aborts the call before any
        // instance is made.
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.Game.UITipMan o = CALTAVIA.Bean<CALTAVIA.Game.UITipMan>.CreateInstance();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnInit(IntPtr L)
    {
        // OnInit pushes no result, so it returns 0 and Lua sees no return value.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Bean<CALTAVIA.Game.UITipMan> obj = (CALTAVIA.Bean<CALTAVIA.Game.UITipMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.Game.UITipMan>");
        obj.OnInit();
        return 0;
    }

    /// <summary>
    /// Set by a static initializer; GetClassType pushes this same Type each time.
    /// </summary>
    static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.Game.UITipMan>);
}
