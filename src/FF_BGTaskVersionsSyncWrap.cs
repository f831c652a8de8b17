/*
 * Exposes CALTAVIA.BGTaskVersionsSync to Lua as FF.BGTaskVersionsSync. Its base is registered as
 * BackgroundSingletonTask<BGTaskVersionsSync>, so members not defined here are looked up through
 * that wrapper. Most of the work is adapting callbacks: the onHotFix setter,
 * ListenToLoginAndChangeFromLua and ListenToProtocol each accept either a C# delegate object or a
 * plain Lua function. A Lua function is wrapped in a C# closure that calls back into Lua when the
 * C# side invokes it.
 */
using UnityEngine;
using LuaInterface;
using System;
public class FF_BGTaskVersionsSyncWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("ListenToLoginAndChangeFromLua", ListenToLoginAndChangeFromLua),
            new LuaMethod("ListenToProtocol", ListenToProtocol),
            new LuaMethod("ClearLuaProtocolHandlers", ClearLuaProtocolHandlers),
            new LuaMethod("New", _CreateFF_BGTaskVersionsSync),
            new LuaMethod("GetClassType", GetClassType),
		};

        LuaField[] fields = new LuaField[]
        {
            new LuaField("onHotFix", get_onHotFix, set_onHotFix),
        };

        LuaScriptMgr.RegisterLib(L, "FF.BGTaskVersionsSync", typeof(CALTAVIA.BGTaskVersionsSync), regs, fields, typeof(CALTAVIA.BackgroundSingletonTask<CALTAVIA.BGTaskVersionsSync>));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_BGTaskVersionsSync(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            CALTAVIA.BGTaskVersionsSync obj = new CALTAVIA.BGTaskVersionsSync();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.BGTaskVersionsSync.New");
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
    static int get_onHotFix(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.BGTaskVersionsSync obj = (CALTAVIA.BGTaskVersionsSync)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "onHotFix");

        // Pushes the delegate currently stored, which may be a closure made by the setter below.
        LuaScriptMgr.Push(L, obj.onHotFix);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_onHotFix(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.BGTaskVersionsSync obj = (CALTAVIA.BGTaskVersionsSync)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "onHotFix");
        // In a field assignment the stack holds the object, then the key, then the value, so the
        // new value sits in slot 3.
        LuaTypes type = LuaDLL.lua_type(L, 3);

        if (type != LuaTypes.LUA_TFUNCTION)
        {
            // Any value that is not a Lua function is expected to be an FFAction delegate object
            // from C#.
            obj.onHotFix = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            // The closure keeps func alive for as long as onHotFix refers to it. Each invocation
            // calls the Lua function with no arguments and discards its results.
            obj.onHotFix = () =>
            {
                func.Call();
            };
        }
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ListenToLoginAndChangeFromLua(IntPtr L)
    {
        // Three slots are required: the receiver, a string and the task factory.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.BGTaskVersionsSync obj = (CALTAVIA.BGTaskVersionsSync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.BGTaskVersionsSync");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        System.Func<CALTAVIA.NetworkTask> arg1 = null;
        LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

        if (funcType2 != LuaTypes.LUA_TFUNCTION)
        {
            arg1 = (System.Func<CALTAVIA.NetworkTask>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Func<CALTAVIA.NetworkTask>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
            // Only the first value returned by the Lua function is used, and it is cast to
            // NetworkTask. The factory therefore has to return a NetworkTask object as its first
            // result.
            arg1 = () =>
            {
                object[] objs = func.Call();
                return (CALTAVIA.NetworkTask)objs[0];
            };
        }

        obj.ListenToLoginAndChangeFromLua(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ListenToProtocol(IntPtr L)
    {
        // Four slots are required: the receiver, two strings and the handler.
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.BGTaskVersionsSync obj = (CALTAVIA.BGTaskVersionsSync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.BGTaskVersionsSync");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        string arg1 = LuaScriptMgr.GetLuaString(L, 3);
        System.Action<LANRAREL.IO.LuaProtocol> arg2 = null;
        LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

        if (funcType3 != LuaTypes.LUA_TFUNCTION)
        {
            arg2 = (System.Action<LANRAREL.IO.LuaProtocol>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<LANRAREL.IO.LuaProtocol>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
            // The handler runs the Lua function as a protected call. BeginPCall records the stack
            // top, the protocol object is pushed as the only argument, PCall(top, 1) runs with
            // that one argument, and EndPCall restores the stack. The L used here is the one
            // captured when ListenToProtocol ran.
            arg2 = (LANRAREL.IO.LuaProtocol param0) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.PushObject(L, param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            };
        }

        obj.ListenToProtocol(arg0, arg1, arg2);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ClearLuaProtocolHandlers(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.BGTaskVersionsSync obj = (CALTAVIA.BGTaskVersionsSync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.BGTaskVersionsSync");
        obj.ClearLuaProtocolHandlers();
        return 0;
    }

    /// <summary>
    /// Cached Type pushed by GetClassType.
    /// </summary>
    static Type classType = typeof(CALTAVIA.BGTaskVersionsSync);
}
