/*
 * Binds the Unity component CALTAVIA.Game.GUICountdownLabel to Lua as FF.Game.GUICountdownLabel,
 * with MonoBehaviour as its registered base. Scripts get its methods, three fields (Counting
 * read-only, On and Customizer writable) and an equality entry. Begin picks a .NET overload from
 * the argument types at run time, while Begin__TimeSpan, Begin__Single and Begin__Int64 each call
 * one overload directly with no type test. Methods fetch the instance from slot 1 with
 * GetUnityObjectSelf, and New refuses to build one.
 */
using System;
using LuaInterface;
using UnityEngine;

public class FF_Game_GUICountdownLabelWrap
{
    public static void Register(IntPtr L)
    {
        // Begin and its three suffixed variants all lead to the component's Begin overloads; the
        // last entry uses __eq, the Lua name for the equality metamethod.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("Begin", Begin),
            new LuaMethod("ForceBegin", ForceBegin),
            new LuaMethod("End", End),
            new LuaMethod("SetIdleText", SetIdleText),
            new LuaMethod("AddTimeDueLuaAction", AddTimeDueLuaAction),
            new LuaMethod("ResetTimeDue", ResetTimeDue),
            new LuaMethod("Begin__TimeSpan", Begin__TimeSpan),
            new LuaMethod("Begin__Single", Begin__Single),
            new LuaMethod("Begin__Int64", Begin__Int64),
            new LuaMethod("New", _CreateFF_Game_GUICountdownLabel),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq)
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Counting", get_Counting, null),
            new LuaField("On", get_On, set_On),
            new LuaField("Customizer", get_Customizer, set_Customizer)
        };

        LuaScriptMgr.RegisterLib(L, "FF.Game.GUICountdownLabel", typeof(CALTAVIA.Game.GUICountdownLabel), regs, fields, typeof(MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_GUICountdownLabel(IntPtr L)
    {
        // New always raises a Lua error, so scripts cannot create this component through the
        // binding.
        LuaDLL.luaL_error(L, "FF.Game.GUICountdownLabel class does not have a constructor function");
        return 0;
    }

    static Type classType = typeof(CALTAVIA.Game.GUICountdownLabel);

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Counting(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)o;

        if (obj == null) LuaScriptMgr.NilTargetError(L, "Counting");
        LuaScriptMgr.Push(L, obj.Counting);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_On(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)o;

        if (obj == null) LuaScriptMgr.NilTargetError(L, "On");
        // On is pushed as a Lua boolean, and set_On reads it back with GetBoolean.
        LuaScriptMgr.Push(L, obj.On);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Customizer(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)o;

        if (obj == null) LuaScriptMgr.NilTargetError(L, "Customizer");
        LuaScriptMgr.PushObject(L, obj.Customizer);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_On(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)o;

        if (obj == null) LuaScriptMgr.NilTargetError(L, "On");
        obj.On = LuaScriptMgr.GetBoolean(L, 3);

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Customizer(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)o;

        if (obj == null) LuaScriptMgr.NilTargetError(L, "Customizer");
        // The new value is read from slot 3 by GetNetObject as a PostCustomizer and cast to that
        // type.
        obj.Customizer = (CALTAVIA.Game.GUICountdownLabel.PostCustomizer)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.GUICountdownLabel.PostCustomizer));

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Begin__TimeSpan(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICountdownLabel");
        // Unlike the TimeSpan branch of Begin, this variant skips the overload test and fetches
        // the argument with a type-checked GetNetObject.
        System.TimeSpan arg0 = (System.TimeSpan)LuaScriptMgr.GetNetObject(L, 2, typeof(System.TimeSpan));
        obj.Begin(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Begin(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Two arguments means self plus one value. The Int64 test runs first, so a value that
        // passes it never reaches the TimeSpan branch; a value matching neither, or any other
        // count, raises a Lua error.
        if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUICountdownLabel), typeof(System.Int64)))
        {
            CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICountdownLabel");
            System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
            obj.Begin(arg0);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUICountdownLabel), typeof(System.TimeSpan)))
        {
            CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICountdownLabel");
            // CheckTypes has already matched TimeSpan, so the plain GetLuaObject result is cast
            // directly.
            System.TimeSpan arg0 = (System.TimeSpan)LuaScriptMgr.GetLuaObject(L, 2);
            obj.Begin(arg0);
            return 0;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUICountdownLabel.Begin");
        }

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Begin__Single(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICountdownLabel");
        // Lua numbers arrive as double and are narrowed to float, so 0.1 becomes the nearest
        // float, about 0.100000001.
        System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        obj.Begin(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Begin__Int64(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICountdownLabel");
        // Calls the Int64 overload without CheckTypes, so the caller must pass a value GetLong
        // accepts.
        System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
        obj.Begin(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ForceBegin(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICountdownLabel");
        System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
        // ForceBegin takes the same Int64 argument form as Begin__Int64.
        obj.ForceBegin(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int End(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICountdownLabel");
        obj.End();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetIdleText(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICountdownLabel");
        System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
        obj.SetIdleText(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddTimeDueLuaAction(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICountdownLabel");
        // The component receives a LuaFunction handle to the script function rather than a .NET
        // delegate.
        LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
        obj.AddTimeDueLuaAction(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ResetTimeDue(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Game.GUICountdownLabel obj = (CALTAVIA.Game.GUICountdownLabel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICountdownLabel");
        obj.ResetTimeDue();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as casts turn any value that is not a UnityEngine.Object into null, so two such
        // values compare equal. Because both variables are typed UnityEngine.Object, the == below
        // uses that class's operator.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
