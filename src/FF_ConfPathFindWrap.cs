/*
 * Exposes CALTAVIA.ConfPathFind to Lua as "FF.ConfPathFind". It uses the same scheme as the other
 * wrapper: a zero-argument New, a GetClassType query and getter/setter pairs for four fields. The
 * object is read from stack slot 1 and new values from slot 3. path_type crosses as an integer,
 * key and value are truncated numbers, and desc is a string.
 */
using System;
using LuaInterface;
using UnityEngine;
using CALTAVIA;

public class FF_ConfPathFindWrap
{
    /// <summary>
    /// Call once per Lua state before scripts touch FF.ConfPathFind.
    /// </summary>
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[] {
            new LuaMethod("New", _CreateFF_ConfPathFind),            
            new LuaMethod("GetClassType", GetClassType),
        };

        // Field names here are the keys Lua scripts use, and they must match the strings in the
        // NilTargetError calls.
        LuaField[] fields = new LuaField[] {
            new LuaField("path_type", get_path_type, set_path_type),
            new LuaField("key", get_key, set_key),
            new LuaField("value", get_value, set_value),
            new LuaField("desc", get_desc, set_desc),
        };

        LuaScriptMgr.RegisterLib(L, "FF.ConfPathFind", typeof(CALTAVIA.ConfPathFind), regs, fields, typeof(System.Object));
    }

    /// <summary>
    /// Any arguments make the call raise a Lua error; only an empty stack yields a new
    /// ConfPathFind.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_ConfPathFind(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            CALTAVIA.ConfPathFind obj = new CALTAVIA.ConfPathFind();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfPathFind.New");
        }

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// PathFindType is pushed as its int value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_path_type(IntPtr L)
    {
        // The object in slot 1 must be a ConfPathFind, or the cast throws.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfPathFind obj = (CALTAVIA.ConfPathFind)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "path_type");
        LuaScriptMgr.Push(L, (int)obj.path_type);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_key(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfPathFind obj = (CALTAVIA.ConfPathFind)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "key");
        LuaScriptMgr.Push(L, obj.key);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_value(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfPathFind obj = (CALTAVIA.ConfPathFind)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "value");
        LuaScriptMgr.Push(L, obj.value);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_desc(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfPathFind obj = (CALTAVIA.ConfPathFind)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "desc");
        LuaScriptMgr.Push(L, obj.desc);
        return 1;
    }

    /// <summary>
    /// The number is truncated to int and then cast to PathFindType, so 1.8 stores member value 1,
    /// and undefined values pass through unchecked.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_path_type(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfPathFind obj = (CALTAVIA.ConfPathFind)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "path_type");
        obj.path_type = (CALTAVIA.PathFindType)(int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Truncates toward zero: 10.6 stores 10.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_key(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfPathFind obj = (CALTAVIA.ConfPathFind)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "key");
        obj.key = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Converted exactly like key, by truncating the double to Int32.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_value(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfPathFind obj = (CALTAVIA.ConfPathFind)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "value");
        obj.value = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// The string is taken from slot 3 as GetString returns it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_desc(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfPathFind obj = (CALTAVIA.ConfPathFind)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "desc");
        obj.desc = LuaScriptMgr.GetString(L, 3);
        return 0;
    }
    /// <summary>
    /// Initialized with the class, cached for GetClassType.
    /// </summary>
    static System.Type classType = typeof(CALTAVIA.ConfPathFind);
}
