using LuaInterface;
using System;

public class LANRAREL_Common_MarshalDataWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("GetDataType", GetDataType),
            new LuaMethod("AppendTo", AppendTo),
            new LuaMethod("HasRegistered", HasRegistered),
            new LuaMethod("Create", Create),
            new LuaMethod("marshal", marshal),
            new LuaMethod("unmarshal", unmarshal),
            new LuaMethod("MarshalSkippedType", MarshalSkippedType),
            new LuaMethod("UnmarshalSkippedType", UnmarshalSkippedType),
			new LuaMethod("New", _CreateLANRAREL_Common_MarshalData),
			new LuaMethod("GetClassType", GetClassType),
		};

        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "LANRAREL.Common.MarshalData", typeof(LANRAREL.Common.MarshalData), regs, fields, typeof(System.Object));
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int _CreateLANRAREL_Common_MarshalData(IntPtr L)
    {
        LuaDLL.luaL_error(L, "LANRAREL.Common.MarshalData class does not have a constructor function");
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
    static int GetDataType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        LANRAREL.Common.MarshalData obj = (LANRAREL.Common.MarshalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.MarshalData");
        int o = obj.GetDataType();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int AppendTo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        LANRAREL.Common.MarshalData obj = (LANRAREL.Common.MarshalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.MarshalData");
        System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
        System.Text.StringBuilder o = obj.AppendTo(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int HasRegistered(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        bool o = LANRAREL.Common.MarshalData.HasRegistered(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int Create(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        LANRAREL.Common.MarshalData o = LANRAREL.Common.MarshalData.Create(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int marshal(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        LANRAREL.Common.MarshalData obj = (LANRAREL.Common.MarshalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.MarshalData");
        LANRAREL.Common.OctetsStream arg0 = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.OctetsStream));
        LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int unmarshal(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        LANRAREL.Common.MarshalData obj = (LANRAREL.Common.MarshalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.MarshalData");
        LANRAREL.Common.OctetsStream arg0 = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.OctetsStream));
        LANRAREL.Common.OctetsStream o = obj.unmarshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int MarshalSkippedType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        LANRAREL.Common.ProtocolComplexType arg0 = (LANRAREL.Common.ProtocolComplexType)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Common.ProtocolComplexType));
        LANRAREL.Common.OctetsStream arg1 = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.OctetsStream));
        LANRAREL.Common.MarshalData.MarshalSkippedType(arg0, arg1);
        return 0;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int UnmarshalSkippedType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        LANRAREL.Common.ProtocolComplexType arg0 = (LANRAREL.Common.ProtocolComplexType)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Common.ProtocolComplexType));
        LANRAREL.Common.OctetsStream arg1 = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.OctetsStream));
        LANRAREL.Common.MarshalData.UnmarshalSkippedType(arg0, arg1);
        return 0;
    }

    static Type classType = typeof(LANRAREL.Common.MarshalData);
}
