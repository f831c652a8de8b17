/*
 * Publishes the CALTAVIA.AttributeTarget enum to Lua as FF.AttributeTarget. Register hands only
 * the enums table to RegisterLib. In that table each member name maps to a function that pushes
 * that single value, and IntToEnum turns a Lua number back into the enum.
 */
using UnityEngine;
using LuaInterface;
using System;
public class FF_AttributeTargetWrap
{
    public static void Register(IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "FF.AttributeTarget", typeof(CALTAVIA.AttributeTarget), enums);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetNone(IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.AttributeTarget.None);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetHero(IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.AttributeTarget.Hero);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetMainHero(IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.AttributeTarget.MainHero);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetTroopMember(IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.AttributeTarget.TroopMember);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetTroopAll(IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.AttributeTarget.TroopAll);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetAssistAll(IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.AttributeTarget.AssistAll);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // lua_tonumber returns a double, and the cast truncates toward zero, so 2.9 becomes 2. A
        // value that cannot be converted to a number reads as 0.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        // A C# cast from int to enum performs no range check, so a number with no named member
        // still produces an AttributeTarget value.
        CALTAVIA.AttributeTarget obj = (CALTAVIA.AttributeTarget)arg0;
        LuaScriptMgr.Push(L, obj);
        return 1;
    }
    /// <summary>
    /// Static field initializers run before the first use of the class's static methods, so the
    /// array is ready when Register reads it. Each Lua name here matches the member its function
    /// pushes.
    /// </summary>
    static LuaMethod[] enums = new LuaMethod[]
    {
        new LuaMethod("None", GetNone),
        new LuaMethod("Hero", GetHero),
        new LuaMethod("MainHero", GetMainHero),
        new LuaMethod("TroopMember", GetTroopMember),
        new LuaMethod("TroopAll", GetTroopAll),
        new LuaMethod("AssistAll", GetAssistAll),
		new LuaMethod("IntToEnum", IntToEnum),		
    };
}
