/*
 * Exposes CmdBase to Lua as the library FF.Unity.CmdBase, with forwarding callbacks for its
 * lifecycle hooks, its required-command queries and Compare, plus read-only ID and WindowID. Each
 * callback checks the argument count including self, fetches self from stack index 1, converts the
 * remaining arguments by type and calls the matching C# method. Command IDs cross the boundary as
 * integers: the getters push them cast to int, and CreateRequiredCmd casts a Lua number back to
 * CmdID. Lua cannot construct CmdBase through this library.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

public class EvdeDor_CmdBaseWrap
{
    static Type classType = typeof(CALTAVIA.Unity.CmdBase);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CmdIDRequiredOnShow", CmdIDRequiredOnShow),
            new LuaMethod("CreateRequiredCmd", CreateRequiredCmd),
            new LuaMethod("Compare", Compare),
            new LuaMethod("OnFirstBeforeShow", OnFirstBeforeShow),
            new LuaMethod("OnShow", OnShow),
            new LuaMethod("OnHide", OnHide),
            new LuaMethod("OnRefresh", OnRefresh),
            new LuaMethod("OnPreloadBeforeShow", OnPreloadBeforeShow),
            new LuaMethod("OnBeforeDestroy", OnBeforeDestroy),
            new LuaMethod("New", _CreateEvdeDor_CmdBase),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("ID", get_ID, null),
            new LuaField("WindowID", get_WindowID, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF.Unity.CmdBase", typeof(CALTAVIA.Unity.CmdBase), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateEvdeDor_CmdBase(IntPtr L)
    {
        LuaDLL.luaL_error(L, "FF.Unity.CmdBase class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    #region Register LuaField

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.CmdBase self = (CALTAVIA.Unity.CmdBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "ID");
        // ID is pushed as an int, so Lua compares it with numeric command IDs.
        LuaScriptMgr.Push(L, (int)self.ID);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WindowID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.CmdBase self = (CALTAVIA.Unity.CmdBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "WindowID");
        // WindowID gets the same int conversion, and neither field has a setter.
        LuaScriptMgr.Push(L, (int)self.WindowID);
        return 1;
    }

    #endregion

    #region Register LuaCSFunction

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CmdIDRequiredOnShow(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.CmdBase obj = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdBase");
        // The sequence is pushed as one object reference rather than unpacked into separate Lua
        // values.
        IEnumerable<CALTAVIA.CmdID> o = obj.CmdIDRequiredOnShow();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateRequiredCmd(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.CmdBase obj = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdBase");
        // A fractional number is truncated first, so 5.8 becomes CmdID 5.
        CALTAVIA.CmdID cmdID = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.Unity.CmdBase o = obj.CreateRequiredCmd(cmdID);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Compare(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.CmdBase obj = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdBase");
        CALTAVIA.Unity.CmdBase other = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.CmdBase));
        // other is read from index 2 as a CmdBase, and the bool result goes back to Lua as a
        // boolean.
        bool o = obj.Compare(other);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnFirstBeforeShow(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.CmdBase obj = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdBase");
        // The window at index 2 is read through GetUnityObject, unlike the plain .NET arguments
        // elsewhere in this file.
        CALTAVIA.Unity.GUIWindow wnd = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Unity.GUIWindow));
        obj.OnFirstBeforeShow(wnd);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnShow(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.CmdBase obj = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdBase");
        // OnShow, OnHide and OnRefresh take only self, as their argument count of 1 enforces.
        obj.OnShow();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnHide(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.CmdBase obj = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdBase");
        obj.OnHide();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnRefresh(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.CmdBase obj = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdBase");
        obj.OnRefresh();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnPreloadBeforeShow(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.CmdBase obj = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdBase");
        // loadActions is cast to a C# IList of load operations. A list is a reference type, so any
        // change OnPreloadBeforeShow makes to it is seen by every holder of the same list.
        IList<CALTAVIA.Unity.IBundleLoadOperation> loadActions = (IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(IList<CALTAVIA.Unity.IBundleLoadOperation>));
        obj.OnPreloadBeforeShow(loadActions);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnBeforeDestroy(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.CmdBase obj = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdBase");
        obj.OnBeforeDestroy();
        return 0;
    }

    #endregion
}
