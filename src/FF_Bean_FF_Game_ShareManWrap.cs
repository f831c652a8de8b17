/*
 * Makes CALTAVIA.Bean<CALTAVIA.Game.ShareMan> callable from Lua under the name
 * FF_Bean_FF_Game_ShareMan, with four functions and one read-only field. Each callback follows the
 * Lua C function rule: arguments come off the stack, and the returned int is how many results were
 * pushed.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_Game_ShareManWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CreateInstance", CreateInstance),
            new LuaMethod("OnInit", OnInit),
            new LuaMethod("New", _CreateFF_Bean_FF_Game_ShareMan),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        // Scripts must use this underscore name, while the error strings below spell the type as
        // FF.Bean<FF.Game.ShareMan>.
        LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_Game_ShareMan", typeof(CALTAVIA.Bean<CALTAVIA.Game.ShareMan>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Bean_FF_Game_ShareMan(IntPtr L)
    {
        LuaDLL.luaL_error(L, "FF.Bean<FF.Game.ShareMan> class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the cached Type object, so scripts get the closed generic holder type rather than
        // ShareMan itself.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.Game.ShareMan>.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateInstance(IntPtr L)
    {
        // Any argument passed from Lua makes this check fail before the holder's CreateInstance is
        // called.
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.Game.ShareMan o = CALTAVIA.Bean<CALTAVIA.Game.ShareMan>.CreateInstance();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnInit(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Bean<CALTAVIA.Game.ShareMan> obj = (CALTAVIA.Bean<CALTAVIA.Game.ShareMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.Game.ShareMan>");
        obj.OnInit();
        return 0;
    }

    static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.Game.ShareMan>);
}
