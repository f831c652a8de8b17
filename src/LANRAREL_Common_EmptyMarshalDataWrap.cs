using LuaInterface;
using System;

public class LANRAREL_Common_EmptyMarshalDataWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("AppendTo", AppendTo),
            new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("New", _CreateLANRAREL_Common_EmptyMarshalData),
			new LuaMethod("GetClassType", GetClassType),
		};

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Name", get_Name, null),
		};

        LuaScriptMgr.RegisterLib(L, "LANRAREL.Common.EmptyMarshalData", typeof(LANRAREL.Common.EmptyMarshalData), regs, fields, typeof(LANRAREL.Common.MarshalData));
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int _CreateLANRAREL_Common_EmptyMarshalData(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 1)
        {
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
            LANRAREL.Common.EmptyMarshalData obj = new LANRAREL.Common.EmptyMarshalData(arg0);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.EmptyMarshalData.New");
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
    static int get_Name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        LANRAREL.Common.EmptyMarshalData obj = (LANRAREL.Common.EmptyMarshalData)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Name");
        LuaScriptMgr.Push(L, obj.Name);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int AppendTo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        LANRAREL.Common.EmptyMarshalData obj = (LANRAREL.Common.EmptyMarshalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.EmptyMarshalData");
        System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
        System.Text.StringBuilder o = obj.AppendTo(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

#if (UNITY_EDITOR || UNITY_ANDROID) && !SINGLE_THREAD
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
    static int GetDataType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        LANRAREL.Common.EmptyMarshalData obj = (LANRAREL.Common.EmptyMarshalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.EmptyMarshalData");
        int o = obj.GetDataType();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    static Type classType = typeof(LANRAREL.Common.EmptyMarshalData);
}
