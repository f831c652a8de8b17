/*
 * Exposes CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan> to Lua as FF_Bean_FF_LocalUserFactionMan.
 * Register hands a method table and a field table to LuaScriptMgr.RegisterLib. Lua then invokes
 * the static callbacks with its state pointer, and each returns the number of results it pushed.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_LocalUserFactionManWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CreateInstance", CreateInstance),
            new LuaMethod("OnInit", OnInit),
            new LuaMethod("New", _CreateFF_Bean_FF_LocalUserFactionMan),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Instance gets only a getter, so it is read-only from Lua.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_LocalUserFactionMan", typeof(CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Bean_FF_LocalUserFactionMan(IntPtr L)
    {
        // Always raises a Lua error, so the holder has no constructor reachable from Lua.
        LuaDLL.luaL_error(L, "FF.Bean<FF.LocalUserFactionMan> class does not have a constructor function");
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
        LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan>.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateInstance(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // The returned LocalUserFactionMan is pushed as one result.
        CALTAVIA.LocalUserFactionMan o = CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan>.CreateInstance();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnInit(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Exactly one argument is allowed, the holder passed as self, and it is cast before OnInit
        // runs.
        CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan> obj = (CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.LocalUserFactionMan>");
        obj.OnInit();
        return 0;
    }

    /// <summary>
    /// Pushed by GetClassType and set once by its static initializer.
    /// </summary>
    static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan>);
}
