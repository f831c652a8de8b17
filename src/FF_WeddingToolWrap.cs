using LuaInterface;
using System;
using System.Collections.Generic;

public class FF_WeddingToolWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("GetSortedFriendList", GetSortedFriendList),
            new LuaMethod("OnSelfDivorce", OnSelfDivorce),
			new LuaMethod("New", _CreateFF_WeddingTool),
			new LuaMethod("GetClassType", GetClassType),
		};

        LuaField[] fields = new LuaField[]
        {
            new LuaField("ceremonyNotify", get_ceremonyNotify, set_ceremonyNotify),
            new LuaField("OnWeddingDivorce", get_OnWeddingDivorce, set_OnWeddingDivorce),
		};

        LuaScriptMgr.RegisterLib(L, "FF.WeddingTool", typeof(CALTAVIA.WeddingTool), regs, fields, null);
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int _CreateFF_WeddingTool(IntPtr L)
    {
        LuaDLL.luaL_error(L, "FF.WeddingTool class does not have a constructor function");
        return 0;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int get_ceremonyNotify(IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.WeddingTool.ceremonyNotify);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int get_OnWeddingDivorce(IntPtr L)
    {
        LuaScriptMgr.Push(L, (Delegate)CALTAVIA.WeddingTool.OnWeddingDivorce);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int set_ceremonyNotify(IntPtr L)
    {
        CALTAVIA.WeddingTool.ceremonyNotify = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int set_OnWeddingDivorce(IntPtr L)
    {
        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            CALTAVIA.WeddingTool.OnWeddingDivorce = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            CALTAVIA.WeddingTool.OnWeddingDivorce = () =>
            {
                func.Call();
            };
        }

        return 0;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int GetSortedFriendList(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        System.Collections.Generic.List<CALTAVIA.DataFriend> o = CALTAVIA.WeddingTool.GetSortedFriendList();
        LuaScriptMgr.PushList(L, o);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int OnSelfDivorce(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.WeddingTool.OnSelfDivorce();
        return 0;
    }

    static Type classType = typeof(CALTAVIA.WeddingTool);
}
