using LuaInterface;
using System;

public class LANRAREL_Common_MarshalExceptionWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("New", _CreateLANRAREL_Common_MarshalException),
			new LuaMethod("GetClassType", GetClassType),
		};

        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "LANRAREL.Common.MarshalException", typeof(LANRAREL.Common.MarshalException), regs, fields, typeof(System.Exception));
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int _CreateLANRAREL_Common_MarshalException(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            LANRAREL.Common.MarshalException obj = new LANRAREL.Common.MarshalException();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 1)
        {
            string arg0 = LuaScriptMgr.GetString(L, 1);
            LANRAREL.Common.MarshalException obj = new LANRAREL.Common.MarshalException(arg0);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.MarshalException.New");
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

    static Type classType = typeof(LANRAREL.Common.MarshalException);
}
