using LuaInterface;
using System;

public class LANRAREL_Common_ConfProtocolWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("New", _CreateLANRAREL_Common_ConfProtocol),
			new LuaMethod("GetClassType", GetClassType),
		};

        LuaField[] fields = new LuaField[]
        {
            new LuaField("maxsize", get_maxsize, set_maxsize),
		};


        LuaScriptMgr.RegisterLib(L, "LANRAREL.Common.ConfProtocol", typeof(LANRAREL.Common.ConfProtocol), regs, fields, typeof(LANRAREL.Common.ConfProtocolData));
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int _CreateLANRAREL_Common_ConfProtocol(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            LANRAREL.Common.ConfProtocol obj = new LANRAREL.Common.ConfProtocol();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.ConfProtocol.New");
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
    static int get_maxsize(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        LANRAREL.Common.ConfProtocol obj = (LANRAREL.Common.ConfProtocol)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "maxsize");
        LuaScriptMgr.Push(L, obj.maxsize);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int set_maxsize(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        LANRAREL.Common.ConfProtocol obj = (LANRAREL.Common.ConfProtocol)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "maxsize");
        obj.maxsize = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    static Type classType = typeof(LANRAREL.Common.ConfProtocol);
}
