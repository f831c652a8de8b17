/*
 * Exposes CALTAVIA.Bean<CALTAVIA.GroupBuyingMan> to Lua as FF_Bean_FF_GroupBuyingMan, in the same
 * layout as the other Bean wrappers. A Register step builds the tables, and Lua then invokes the
 * static callbacks with its state pointer.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_GroupBuyingManWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CreateInstance", CreateInstance),
            new LuaMethod("OnInit", OnInit),
            new LuaMethod("New", _CreateFF_Bean_FF_GroupBuyingMan),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Instance is the only field, and its null setter leaves it read-only from Lua.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_GroupBuyingMan", typeof(CALTAVIA.Bean<CALTAVIA.GroupBuyingMan>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Bean_FF_GroupBuyingMan(IntPtr L)
    {
        // luaL_error does not return, so this always fails; scripts must use CreateInstance or
        // Instance instead.
        LuaDLL.luaL_error(L, "FF.Bean<FF.GroupBuyingMan> class does not have a constructor function");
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
        LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.GroupBuyingMan>.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateInstance(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // The value pushed is whatever Bean<GroupBuyingMan>.CreateInstance returns, typed as
        // GroupBuyingMan.
        CALTAVIA.GroupBuyingMan o = CALTAVIA.Bean<CALTAVIA.GroupBuyingMan>.CreateInstance();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnInit(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Slot 1 is the self value of a colon call such as obj:OnInit().
        CALTAVIA.Bean<CALTAVIA.GroupBuyingMan> obj = (CALTAVIA.Bean<CALTAVIA.GroupBuyingMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.GroupBuyingMan>");
        obj.OnInit();
        return 0;
    }

    static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.GroupBuyingMan>);
}
