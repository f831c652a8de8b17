using LuaInterface;
using System;

public class LANRAREL_Common_ConfProtocolDataWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("New", _CreateLANRAREL_Common_ConfProtocolData),
			new LuaMethod("GetClassType", GetClassType),
		};

        LuaField[] fields = new LuaField[]
        {
            new LuaField("name", get_name, set_name),
            new LuaField("type", get_type, set_type),
            new LuaField("vars", get_vars, set_vars),
		};

        LuaScriptMgr.RegisterLib(L, "LANRAREL.Common.ConfProtocolData", typeof(LANRAREL.Common.ConfProtocolData), regs, fields, typeof(System.Object));
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int _CreateLANRAREL_Common_ConfProtocolData(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            LANRAREL.Common.ConfProtocolData obj = new LANRAREL.Common.ConfProtocolData();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.ConfProtocolData.New");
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
    static int get_name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        LANRAREL.Common.ConfProtocolData obj = (LANRAREL.Common.ConfProtocolData)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "name");
        LuaScriptMgr.Push(L, obj.name);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int get_type(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        LANRAREL.Common.ConfProtocolData obj = (LANRAREL.Common.ConfProtocolData)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "type");
        LuaScriptMgr.Push(L, obj.type);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int get_vars(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        LANRAREL.Common.ConfProtocolData obj = (LANRAREL.Common.ConfProtocolData)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "vars");
        LuaScriptMgr.PushArray(L, obj.vars);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int set_name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        LANRAREL.Common.ConfProtocolData obj = (LANRAREL.Common.ConfProtocolData)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "name");
        obj.name = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int set_type(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        LANRAREL.Common.ConfProtocolData obj = (LANRAREL.Common.ConfProtocolData)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "type");
        obj.type = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int set_vars(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        LANRAREL.Common.ConfProtocolData obj = (LANRAREL.Common.ConfProtocolData)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "vars");
        obj.vars = LuaScriptMgr.GetArrayObject<LANRAREL.Common.ProtocolVar>(L, 3);
        return 0;
    }

    static Type classType = typeof(LANRAREL.Common.ConfProtocolData);
}
