/*
 * Exposes DialogSpinnerContent to Lua as FF.Game.DialogSpinnerContent. Register installs a New
 * constructor, GetClassType, read-only Value, Range and Lot fields, and the two hit handlers as
 * methods so Lua can drive Lot itself. New takes one argument read as a RangedValue<int>. The
 * handler wrappers forward to the C# methods and push nothing, so Lua reads the new state back
 * through Lot and Range.
 */
using System;
using LuaInterface;
using CALTAVIA;
using CALTAVIA.Game;

public class FF_Game_DialogSpinnerContentWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("OnHitsTop", OnHitsTop),
            new LuaMethod("OnHitsBottom", OnHitsBottom),
            new LuaMethod("New", _CreateFF_Game_DialogSpinnerContent),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Value", get_Value, null),
            new LuaField("Range", get_Range, null),
            new LuaField("Lot", get_Lot, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF.Game.DialogSpinnerContent", typeof(DialogSpinnerContent), regs, fields, typeof(DialogContent<GUIDialogSpinner>));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_DialogSpinnerContent(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Only the count is checked here; slot 1 is then converted to RangedValue<int> by
        // GetNetObject.
        if (count == 1)
        {
            RangedValue<int> range = (RangedValue<int>)LuaScriptMgr.GetNetObject(L, 1, typeof(RangedValue<int>));
            DialogSpinnerContent obj = new DialogSpinnerContent(range);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogSpinnerContent.New");
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Value(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogSpinnerContent obj = (DialogSpinnerContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Value");
        LuaScriptMgr.Push(L, obj.Value);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Range(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogSpinnerContent obj = (DialogSpinnerContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Range");
        // Range goes out through PushObject as an object, while Value and Lot use Push for ints.
        LuaScriptMgr.PushObject(L, obj.Range);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Lot(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogSpinnerContent obj = (DialogSpinnerContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Lot");
        LuaScriptMgr.Push(L, obj.Lot);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnHitsTop(IntPtr L)
    {
        // Exactly three stack values are required: the instance (self in a colon call), the sender
        // and the EventArgs.
        LuaScriptMgr.CheckArgsCount(L, 3);
        DialogSpinnerContent obj = (DialogSpinnerContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.DialogSpinnerContent");
        // The sender is read with GetVarObject, so any Lua value can stand in for it; slot 3 must
        // convert to EventArgs.
        object sender = LuaScriptMgr.GetVarObject(L, 2);
        EventArgs e = (EventArgs)LuaScriptMgr.GetNetObject(L, 3, typeof(EventArgs));
        // Each call moves Lot by one. Starting from 0, two OnHitsTop calls and then one
        // OnHitsBottom leave Lot at 1.
        obj.OnHitsTop(sender, e);
        // Returns 0 because the handler is void.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnHitsBottom(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        DialogSpinnerContent obj = (DialogSpinnerContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.DialogSpinnerContent");
        object sender = LuaScriptMgr.GetVarObject(L, 2);
        EventArgs e = (EventArgs)LuaScriptMgr.GetNetObject(L, 3, typeof(EventArgs));
        obj.OnHitsBottom(sender, e);
        return 0;
    }

    /// <summary>
    /// GetClassType pushes this Type so Lua can refer to the C# class.
    /// </summary>
    static Type classType = typeof(DialogSpinnerContent);
}
