/*
 * Exposes CALTAVIA.AttributeMessage to Lua under the name FF.AttributeMessage. Register builds a
 * method table and a field table and passes both to LuaScriptMgr.RegisterLib, with object as the
 * base type. Each field getter takes the receiver from stack slot 1, casts it and pushes one
 * property. The two instance methods take the receiver through GetNetObjectSelf and push no
 * results. Lua cannot create instances, because New raises an error, so every object it uses must
 * come from C#.
 */
using UnityEngine;
using LuaInterface;
using System;
using System.Collections.Generic;
public class FF_AttributeMessageWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("FillCurrentAttributes", FillCurrentAttributes),
            new LuaMethod("Recycle", Recycle),
            new LuaMethod("New", _CreateFF_AttributeMessage),
            new LuaMethod("GetClassType", GetClassType),
		};

        // The third LuaField argument is the setter, and each entry passes null, so none of the
        // four fields gets a setter.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Target", get_Target, null),
            new LuaField("Source", get_Source, null),
            new LuaField("Extra", get_Extra, null),
            new LuaField("Bridge", get_Bridge, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF.AttributeMessage", typeof(CALTAVIA.AttributeMessage), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_AttributeMessage(IntPtr L)
    {
        // In the Lua C API luaL_error raises an error and does not return normally, so the return
        // below only satisfies the C# compiler.
        LuaDLL.luaL_error(L, "FF.AttributeMessage class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Target(IntPtr L)
    {
        // Slot 1 holds the object the field was read on. A null result passes through the cast and
        // reaches the nil check below, while a non-null object of another type fails the cast
        // itself.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.AttributeMessage obj = (CALTAVIA.AttributeMessage)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "Target");

        // Target is cast to int before the push, so Lua receives a plain number rather than a
        // boxed value.
        LuaScriptMgr.Push(L, (int)obj.Target);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Source(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.AttributeMessage obj = (CALTAVIA.AttributeMessage)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "Source");

        LuaScriptMgr.Push(L, obj.Source);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Extra(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.AttributeMessage obj = (CALTAVIA.AttributeMessage)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "Extra");

        LuaScriptMgr.Push(L, obj.Extra);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Bridge(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.AttributeMessage obj = (CALTAVIA.AttributeMessage)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "Bridge");

        LuaScriptMgr.PushValue(L, obj.Bridge);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int FillCurrentAttributes(IntPtr L)
    {
        // Two slots are required, the receiver and the dictionary, which matches a colon call such
        // as msg:FillCurrentAttributes(dict).
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.AttributeMessage obj = (CALTAVIA.AttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.AttributeMessage");
        // GetNetObject is asked for the exact IDictionary<AttributeType, double> type, so slot 2
        // must hold a C# dictionary object passed into Lua, not a Lua table.
        System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, double>));
        obj.FillCurrentAttributes(arg0);
        // Returns 0, so the Lua call yields no values, and any effect is visible only through the
        // objects passed in.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Recycle(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Recycle takes only the receiver; CheckArgsCount(L, 1) rejects a call that passes any
        // extra value.
        CALTAVIA.AttributeMessage obj = (CALTAVIA.AttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.AttributeMessage");
        obj.Recycle();
        return 0;
    }

    /// <summary>
    /// Cached once and pushed by GetClassType, so every call returns the same Type object.
    /// </summary>
    static Type classType = typeof(CALTAVIA.AttributeMessage);
}
