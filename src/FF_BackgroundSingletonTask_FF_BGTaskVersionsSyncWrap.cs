/*
 * Exposes the generic base CALTAVIA.BackgroundSingletonTask<BGTaskVersionsSync> to Lua under the
 * flat name FF_BackgroundSingletonTask_FF_BGTaskVersionsSync. It is registered with NetworkTask as
 * its own base, and FF.BGTaskVersionsSync names this type as its base. Instance reads the static
 * property again on every access. CreateInstance calls the static factory and pushes the
 * BGTaskVersionsSync it returns, and New builds a bare base instance only when given no arguments.
 */
using UnityEngine;
using LuaInterface;
using System;
public class FF_BackgroundSingletonTask_FF_BGTaskVersionsSyncWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CreateInstance", CreateInstance),
            new LuaMethod("New", _CreateFF_BackgroundSingletonTask_FF_BGTaskVersionsSync),
            new LuaMethod("GetClassType", GetClassType),
		};

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF_BackgroundSingletonTask_FF_BGTaskVersionsSync", typeof(CALTAVIA.BackgroundSingletonTask<CALTAVIA.BGTaskVersionsSync>), regs, fields, typeof(CALTAVIA.NetworkTask));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_BackgroundSingletonTask_FF_BGTaskVersionsSync(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            CALTAVIA.BackgroundSingletonTask<CALTAVIA.BGTaskVersionsSync> obj = new CALTAVIA.BackgroundSingletonTask<CALTAVIA.BGTaskVersionsSync>();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.BackgroundSingletonTask<FF.BGTaskVersionsSync>.New");
        }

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
        // Instance is static, so no receiver is read from the stack, and the current value is
        // pushed on each read.
        LuaScriptMgr.PushObject(L, CALTAVIA.BackgroundSingletonTask<CALTAVIA.BGTaskVersionsSync>.Instance);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateInstance(IntPtr L)
    {
        // CheckArgsCount(L, 0) requires dot syntax. A colon call would pass a receiver, giving a
        // count of 1, and fail.
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.BGTaskVersionsSync o = CALTAVIA.BackgroundSingletonTask<CALTAVIA.BGTaskVersionsSync>.CreateInstance();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }
    /// <summary>
    /// Cached closed generic Type returned by GetClassType.
    /// </summary>
    static Type classType = typeof(CALTAVIA.BackgroundSingletonTask<CALTAVIA.BGTaskVersionsSync>);
}
