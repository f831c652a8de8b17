/*
 * Makes the CALTAVIA.Game.GUIDialogBonusList.Cmd type usable from Lua under the name
 * "FF.Game.GUIDialogBonusList.Cmd". Register installs a constructor, a type query and six field
 * getters, and must run before any script uses that name. Each callback receives the Lua state L,
 * reads its arguments from the Lua stack and pushes its result there. The integer it returns is
 * the number of values pushed back to Lua.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class FF_Game_GUIDialogBonusList_CmdWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("New", _CreateFF_Game_GUIDialogBonusList_Cmd),
            new LuaMethod("GetClassType", GetClassType)
        };

        // Each field is given a null setter, so scripts can read these six values but have no
        // binding to assign them.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("title", get_title, null),
            new LuaField("yes", get_yes, null),
            new LuaField("no", get_no, null),
            new LuaField("explain", get_explain, null),
            new LuaField("extra_cost", get_extra_cost, null),
            new LuaField("bonuses", get_bonuses, null),
        };

        // CmdBase is passed as the base type of the registered library.
        LuaScriptMgr.RegisterLib(L, "FF.Game.GUIDialogBonusList.Cmd", typeof(CALTAVIA.Game.GUIDialogBonusList.Cmd), regs, fields, typeof(CALTAVIA.Unity.CmdBase));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateFF_Game_GUIDialogBonusList_Cmd(IntPtr L)
    {
        // The number of values on the Lua stack is the number of arguments the script passed to
        // New.
        int count = LuaDLL.lua_gettop(L);

        // Overloads are chosen by checking the argument types in order. For example, a call with
        // three strings, a ConfBonus array, a string and a ConfCost takes this branch. Any call
        // that does not have exactly six arguments goes straight to the error branch.
        if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(string), typeof(CALTAVIA.ConfBonus[]), typeof(string), typeof(CALTAVIA.ConfCost)))
        {
            string arg0 = LuaScriptMgr.GetString(L, 1);
            string arg1 = LuaScriptMgr.GetString(L, 2);
            string arg2 = LuaScriptMgr.GetString(L, 3);
            // Slot 4 is read as a ConfBonus array here, while the next branch reads it as a List.
            CALTAVIA.ConfBonus[] arg3 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 4);
            string arg4 = LuaScriptMgr.GetString(L, 5);
            CALTAVIA.ConfCost arg5 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 6, typeof(CALTAVIA.ConfCost));
            CALTAVIA.Game.GUIDialogBonusList.Cmd obj = new CALTAVIA.Game.GUIDialogBonusList.Cmd(arg0, arg1, arg2, arg3, arg4, arg5);
            // One value, the new object, is left on the stack for the caller.
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(string), typeof(List<CALTAVIA.ConfBonus>), typeof(string), typeof(CALTAVIA.ConfCost)))
        {
            // This branch is reached only when the array check fails, and it accepts a List of
            // bonuses in slot 4 instead.
            string arg0 = LuaScriptMgr.GetString(L, 1);
            string arg1 = LuaScriptMgr.GetString(L, 2);
            string arg2 = LuaScriptMgr.GetString(L, 3);
            List<CALTAVIA.ConfBonus> arg3 = (List<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 4, typeof(List<CALTAVIA.ConfBonus>));
            string arg4 = LuaScriptMgr.GetString(L, 5);
            CALTAVIA.ConfCost arg5 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 6, typeof(CALTAVIA.ConfCost));
            CALTAVIA.Game.GUIDialogBonusList.Cmd obj = new CALTAVIA.Game.GUIDialogBonusList.Cmd(arg0, arg1, arg2, arg3, arg4, arg5);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // luaL_error raises a Lua error that names the method, so the return after it is not
            // normally reached.
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIDialogBonusList.Cmd.New");
            return 0;
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the Type that is cached once in classType.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_title(IntPtr L)
    {
        // Slot 1 holds the object whose field is being read.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.GUIDialogBonusList.Cmd obj = (CALTAVIA.Game.GUIDialogBonusList.Cmd)o;

        // A missing target is reported by field name through NilTargetError.
        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "title");

        LuaScriptMgr.Push(L, obj.title);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_yes(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.GUIDialogBonusList.Cmd obj = (CALTAVIA.Game.GUIDialogBonusList.Cmd)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "yes");

        LuaScriptMgr.Push(L, obj.yes);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_no(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.GUIDialogBonusList.Cmd obj = (CALTAVIA.Game.GUIDialogBonusList.Cmd)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "no");

        LuaScriptMgr.Push(L, obj.no);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_explain(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.GUIDialogBonusList.Cmd obj = (CALTAVIA.Game.GUIDialogBonusList.Cmd)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "explain");

        LuaScriptMgr.Push(L, obj.explain);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_extra_cost(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.GUIDialogBonusList.Cmd obj = (CALTAVIA.Game.GUIDialogBonusList.Cmd)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "extra_cost");

        // extra_cost is a ConfCost object, so it is pushed with PushObject rather than the Push
        // used for the string fields.
        LuaScriptMgr.PushObject(L, obj.extra_cost);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_bonuses(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.GUIDialogBonusList.Cmd obj = (CALTAVIA.Game.GUIDialogBonusList.Cmd)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "bonuses");

        // The bonuses collection is handed to PushList for conversion to Lua.
        LuaScriptMgr.PushList(L, obj.bonuses);
        return 1;
    }

    /// <summary>
    /// GetClassType returns this value.
    /// </summary>
    static Type classType = typeof(CALTAVIA.Game.GUIDialogBonusList.Cmd);
}
