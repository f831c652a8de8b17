/*
 * Registers CmdEmpty with Lua under CmdBase as its parent type, and adds only a working New that
 * builds a CmdEmpty from a command ID.
 */
using System;
using LuaInterface;

public class EvdeDor_CmdEmptyWrap
{
    static Type classType = typeof(CALTAVIA.Unity.CmdEmpty);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("New", _CreateEvdeDor_CmdEmpty),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
        };

        LuaScriptMgr.RegisterLib(L, "FF.Unity.CmdEmpty", typeof(CALTAVIA.Unity.CmdEmpty), regs, fields, typeof(CALTAVIA.Unity.CmdBase));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateEvdeDor_CmdEmpty(IntPtr L)
    {
        // New is called with dot syntax, so the stack holds only its arguments.
        // FF.Unity.CmdEmpty.New(3) gives a count of 1 and builds CmdEmpty((CmdID)3), while a colon
        // call also passes the library table and fails this check.
        int count = LuaDLL.lua_gettop(L);

        if (count == 1)
        {
            CALTAVIA.CmdID cmdID = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 1);
            CALTAVIA.Unity.CmdEmpty obj = new CALTAVIA.Unity.CmdEmpty(cmdID);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.CmdEmpty.New");
        }

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }
}
