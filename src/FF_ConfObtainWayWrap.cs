/*
 * Exposes CALTAVIA.ConfObtainWay to Lua as the library "FF.ConfObtainWay". Register hands
 * LuaScriptMgr a constructor, a type query and one getter/setter pair for each of seven fields.
 * Every accessor finds the target object in Lua stack slot 1. Getters push the field's value and
 * return 1. Setters read the new value from slot 3, write it into the object and return 0. Enum
 * fields cross the boundary as plain integers in both directions.
 */
using System;
using LuaInterface;
using UnityEngine;
using CALTAVIA;

public class FF_ConfObtainWayWrap
{
    /// <summary>
    /// Must run once against a Lua state before any Lua code uses FF.ConfObtainWay, since the
    /// library table exists only after RegisterLib.
    /// </summary>
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[] {
            new LuaMethod("New", _CreateFF_ConfObtainWay),            
            new LuaMethod("GetClassType", GetClassType),
        };

        // Each entry pairs the Lua-visible field name with its getter and setter; the names match
        // the strings later passed to NilTargetError.
        LuaField[] fields = new LuaField[] {
            new LuaField("id", get_id, set_id),
            new LuaField("type", get_type, set_type),
            new LuaField("icon_path", get_icon_path, set_icon_path),
            new LuaField("title", get_title, set_title),
            new LuaField("desc", get_desc, set_desc),
            new LuaField("parameters", get_parameters, set_parameters),
            new LuaField("activityType", get_activityType, set_activityType),
        };

        // The final argument registers System.Object as the base type, so no other wrapped base
        // class is linked in.
        LuaScriptMgr.RegisterLib(L, "FF.ConfObtainWay", typeof(CALTAVIA.ConfObtainWay), regs, fields, typeof(System.Object));
    }

    /// <summary>
    /// Only a call with an empty Lua stack builds an object; New(5) or any other argument count
    /// reaches luaL_error, which raises a Lua error instead of returning an object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_ConfObtainWay(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            CALTAVIA.ConfObtainWay obj = new CALTAVIA.ConfObtainWay();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfObtainWay.New");
        }

        return 0;
    }

    /// <summary>
    /// Pushes the cached classType, giving Lua the System.Type rather than an instance.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// The return value is the count of results left on the Lua stack, following the Lua C function
    /// convention.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_id(IntPtr L)
    {
        // Slot 1 holds the object being read; the cast below throws InvalidCastException if that
        // slot holds a different wrapped type.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfObtainWay obj = (CALTAVIA.ConfObtainWay)o;
        // A nil target is reported through NilTargetError before the field is touched.
        if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
        LuaScriptMgr.Push(L, obj.id);
        return 1;
    }

    /// <summary>
    /// The enum is pushed as its underlying int, so Lua compares it against numbers, not names.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_type(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfObtainWay obj = (CALTAVIA.ConfObtainWay)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "type");
        LuaScriptMgr.Push(L, (int)obj.type);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_icon_path(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfObtainWay obj = (CALTAVIA.ConfObtainWay)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "icon_path");
        LuaScriptMgr.Push(L, obj.icon_path);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_title(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfObtainWay obj = (CALTAVIA.ConfObtainWay)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "title");
        LuaScriptMgr.Push(L, obj.title);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_desc(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfObtainWay obj = (CALTAVIA.ConfObtainWay)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "desc");
        LuaScriptMgr.Push(L, obj.desc);
        return 1;
    }

    /// <summary>
    /// The Int32 array goes out through PushArray rather than Push.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_parameters(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfObtainWay obj = (CALTAVIA.ConfObtainWay)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "parameters");
        LuaScriptMgr.PushArray(L, obj.parameters);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_activityType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfObtainWay obj = (CALTAVIA.ConfObtainWay)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "activityType");
        LuaScriptMgr.Push(L, (int)obj.activityType);
        return 1;
    }

    /// <summary>
    /// Lua numbers are doubles and the cast truncates toward zero, so assigning 3.9 stores 3 and
    /// -1.5 stores -1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfObtainWay obj = (CALTAVIA.ConfObtainWay)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
        obj.id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// The double is cast to int first, then to WayType; 2.7 becomes member value 2, and an int
    /// with no matching member is still stored unchanged.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_type(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfObtainWay obj = (CALTAVIA.ConfObtainWay)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "type");
        obj.type = (CALTAVIA.ConfObtainWay.WayType)(int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_icon_path(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfObtainWay obj = (CALTAVIA.ConfObtainWay)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "icon_path");
        obj.icon_path = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_title(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfObtainWay obj = (CALTAVIA.ConfObtainWay)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "title");
        obj.title = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_desc(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfObtainWay obj = (CALTAVIA.ConfObtainWay)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "desc");
        obj.desc = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Slot 3 is read as an Int32 array, replacing the whole parameters field rather than editing
    /// elements in place.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_parameters(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfObtainWay obj = (CALTAVIA.ConfObtainWay)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "parameters");
        obj.parameters = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
        return 0;
    }

    /// <summary>
    /// Same double-to-int-to-enum conversion as set_type, applied to ActivityType.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_activityType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfObtainWay obj = (CALTAVIA.ConfObtainWay)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "activityType");
        obj.activityType = (CALTAVIA.ActivityType)(int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    /// <summary>
    /// Set by the static initializer before any member of this class runs, so GetClassType never
    /// pushes null.
    /// </summary>
    static System.Type classType = typeof(CALTAVIA.ConfObtainWay);
}
