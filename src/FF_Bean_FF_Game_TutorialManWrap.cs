/*
 * Registers Lua bindings for CALTAVIA.Bean<CALTAVIA.Game.TutorialMan> as
 * FF_Bean_FF_Game_TutorialMan. Scripts read the shared object through Instance, obtain one from
 * CreateInstance, or call OnInit on a holder passed as self. New is wired only to refuse
 * construction.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_Game_TutorialManWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CreateInstance", CreateInstance),
            new LuaMethod("OnInit", OnInit),
            new LuaMethod("New", _CreateFF_Bean_FF_Game_TutorialMan),
            new LuaMethod("GetClassType", GetClassType),
        };

        // No setter is supplied for Instance, so it is read-only from Lua.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_Game_TutorialMan", typeof(CALTAVIA.Bean<CALTAVIA.Game.TutorialMan>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Bean_FF_Game_TutorialMan(IntPtr L)
    {
        LuaDLL.luaL_error(L, "FF.Bean<FF.Game.TutorialMan> class does not have a constructor function");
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
        LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.Game.TutorialMan>.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateInstance(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.Game.TutorialMan o = CALTAVIA.Bean<CALTAVIA.Game.TutorialMan>.CreateInstance();
        // Bean<TutorialMan>.CreateInstance returns a TutorialMan, so scripts receive that object
        // rather than a holder; one value is pushed, hence 1.
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnInit(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The receiver in slot 1 is cast to the holder type before OnInit runs on it; nothing is
        // returned to Lua.
        CALTAVIA.Bean<CALTAVIA.Game.TutorialMan> obj = (CALTAVIA.Bean<CALTAVIA.Game.TutorialMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.Game.TutorialMan>");
        obj.OnInit();
        return 0;
    }

    static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.Game.TutorialMan>);
}
