/*
 * Publishes CALTAVIA.Bean<CALTAVIA.Game.UIPathFindingMan> to Lua as
 * FF_Bean_FF_Game_UIPathFindingMan. Register builds a method table and a field table and hands
 * both, with the wrapped type and typeof(object), to LuaScriptMgr.RegisterLib. Lua then invokes
 * the listed static callbacks with the state pointer L.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_Game_UIPathFindingManWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CreateInstance", CreateInstance),
            new LuaMethod("OnInit", OnInit),
            new LuaMethod("New", _CreateFF_Bean_FF_Game_UIPathFindingMan),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_Game_UIPathFindingMan", typeof(CALTAVIA.Bean<CALTAVIA.Game.UIPathFindingMan>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Bean_FF_Game_UIPathFindingMan(IntPtr L)
    {
        // New maps here, and luaL_error never returns, so any Lua attempt to construct the holder
        // ends in an error.
        LuaDLL.luaL_error(L, "FF.Bean<FF.Game.UIPathFindingMan> class does not have a constructor function");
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
        // Reads the holder's static Instance on every access instead of caching it, so scripts see
        // its current value.
        LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.Game.UIPathFindingMan>.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateInstance(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.Game.UIPathFindingMan o = CALTAVIA.Bean<CALTAVIA.Game.UIPathFindingMan>.CreateInstance();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnInit(IntPtr L)
    {
        // Exactly one argument, the self object, is accepted.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Bean<CALTAVIA.Game.UIPathFindingMan> obj = (CALTAVIA.Bean<CALTAVIA.Game.UIPathFindingMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.Game.UIPathFindingMan>");
        obj.OnInit();
        return 0;
    }

    static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.Game.UIPathFindingMan>);
}
