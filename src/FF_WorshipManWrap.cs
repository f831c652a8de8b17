using LuaInterface;
using System;
using System.Collections.Generic;

public class FF_WorshipManWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("OnInit", OnInit),
            new LuaMethod("RecvTopList", RecvTopList),
			new LuaMethod("New", _CreateFF_WorshipMan),
			new LuaMethod("GetClassType", GetClassType),
		};

        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "FF.WorshipMan", typeof(CALTAVIA.WorshipMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.WorshipMan>));
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int _CreateFF_WorshipMan(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            CALTAVIA.WorshipMan obj = new CALTAVIA.WorshipMan();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: FF.WorshipMan.New");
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
    static int OnInit(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.WorshipMan obj = (CALTAVIA.WorshipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WorshipMan");
        obj.OnInit();
        return 0;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int RecvTopList(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.WorshipMan obj = (CALTAVIA.WorshipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WorshipMan");
        CALTAVIA.RankingType arg0 = (CALTAVIA.RankingType)LuaScriptMgr.GetNumber(L, 2);
        System.Collections.Generic.List<CALTAVIA.DataRank> arg1 = (System.Collections.Generic.List<CALTAVIA.DataRank>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.DataRank>));
        obj.RecvTopList(arg0, arg1);
        return 0;
    }

    static Type classType = typeof(CALTAVIA.WorshipMan);
}
