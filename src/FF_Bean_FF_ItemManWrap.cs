/*
 * Connects CALTAVIA.Bean<CALTAVIA.ItemMan> to Lua as FF_Bean_FF_ItemMan. Through it, scripts can
 * reach its Instance, create an ItemMan, run OnInit on a holder and query the holder's Type.
 * Register installs these into a Lua state and must run before any script uses the table.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_ItemManWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CreateInstance", CreateInstance),
            new LuaMethod("OnInit", OnInit),
            new LuaMethod("New", _CreateFF_Bean_FF_ItemMan),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_ItemMan", typeof(CALTAVIA.Bean<CALTAVIA.ItemMan>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Bean_FF_ItemMan(IntPtr L)
    {
        LuaDLL.luaL_error(L, "FF.Bean<FF.ItemMan> class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // One value is pushed, the cached Bean<ItemMan> Type, hence the return of 1.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.ItemMan>.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateInstance(IntPtr L)
    {
        // A call with any argument fails this check before an ItemMan is created.
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.ItemMan o = CALTAVIA.Bean<CALTAVIA.ItemMan>.CreateInstance();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnInit(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The self object in slot 1 is cast to the holder; OnInit pushes nothing back.
        CALTAVIA.Bean<CALTAVIA.ItemMan> obj = (CALTAVIA.Bean<CALTAVIA.ItemMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.ItemMan>");
        obj.OnInit();
        return 0;
    }

    static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.ItemMan>);
}
