/*
 * Exposes DialogSubmitTextButtonContent to Lua as FF.Game.DialogSubmitTextButtonContent. It has a
 * New constructor, GetClassType and an OnClickButton method, plus five fields: Text and
 * CloseWindowOnClick are read-only, while AllowCommitWithoutEditing, CheckForIllegalWords and
 * RejectIllegalWords can be set. Setters go through the C# properties, so their side effects and
 * conditions apply to assignments from Lua too. Callbacks take arguments from the Lua stack and
 * return how many values they pushed.
 */
using System;
using LuaInterface;
using CALTAVIA;
using CALTAVIA.Game;

public class FF_Game_DialogSubmitTextButtonContentWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("OnClickButton", OnClickButton),
            new LuaMethod("New", _CreateFF_Game_DialogSubmitTextButtonContent),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Each setter goes through the C# property, so its own logic runs on assignment from Lua.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Text", get_Text, null),
            new LuaField("CloseWindowOnClick", get_CloseWindowOnClick, null),
            new LuaField("AllowCommitWithoutEditing", get_AllowCommitWithoutEditing, set_AllowCommitWithoutEditing),
            new LuaField("CheckForIllegalWords", get_CheckForIllegalWords, set_CheckForIllegalWords),
            new LuaField("RejectIllegalWords", get_RejectIllegalWords, set_RejectIllegalWords),
        };

        LuaScriptMgr.RegisterLib(L, "FF.Game.DialogSubmitTextButtonContent", typeof(DialogSubmitTextButtonContent), regs, fields, typeof(DialogContent<GUIDialogButton>));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_DialogSubmitTextButtonContent(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // New needs exactly two arguments: the ITextFieldContent the button submits from and the
        // string stored as the button's Text.
        if (count == 2)
        {
            ITextFieldContent textFieldContent = (ITextFieldContent)LuaScriptMgr.GetNetObject(L, 1, typeof(ITextFieldContent));
            string noText = LuaScriptMgr.GetLuaString(L, 2);
            // Construction makes the field editable and turns on illegal-word checking, which only
            // holds if the name filter is pending at this moment.
            DialogSubmitTextButtonContent obj = new DialogSubmitTextButtonContent(textFieldContent, noText);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogSubmitTextButtonContent.New");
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
    static int get_Text(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogSubmitTextButtonContent obj = (DialogSubmitTextButtonContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Text");
        LuaScriptMgr.Push(L, obj.Text);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CloseWindowOnClick(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogSubmitTextButtonContent obj = (DialogSubmitTextButtonContent)target;
        // CloseWindowOnClick changes only inside OnClickButton, so read it after a click for a
        // current value.
        if (obj == null) LuaScriptMgr.NilTargetError(L, "CloseWindowOnClick");
        LuaScriptMgr.Push(L, obj.CloseWindowOnClick);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllowCommitWithoutEditing(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogSubmitTextButtonContent obj = (DialogSubmitTextButtonContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "AllowCommitWithoutEditing");
        LuaScriptMgr.Push(L, obj.AllowCommitWithoutEditing);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CheckForIllegalWords(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogSubmitTextButtonContent obj = (DialogSubmitTextButtonContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "CheckForIllegalWords");
        LuaScriptMgr.Push(L, obj.CheckForIllegalWords);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RejectIllegalWords(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogSubmitTextButtonContent obj = (DialogSubmitTextButtonContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "RejectIllegalWords");
        LuaScriptMgr.Push(L, obj.RejectIllegalWords);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_AllowCommitWithoutEditing(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogSubmitTextButtonContent obj = (DialogSubmitTextButtonContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "AllowCommitWithoutEditing");
        // The new value comes from slot 3, with the instance in slot 1. Setting it re-evaluates
        // the button at once, so false on an unedited field disables the submit button.
        obj.AllowCommitWithoutEditing = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_CheckForIllegalWords(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogSubmitTextButtonContent obj = (DialogSubmitTextButtonContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "CheckForIllegalWords");
        // Setting true can still leave the flag false when NameFilter.Instance.IsPending is false;
        // read it back to confirm.
        obj.CheckForIllegalWords = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_RejectIllegalWords(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogSubmitTextButtonContent obj = (DialogSubmitTextButtonContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "RejectIllegalWords");
        // This is a plain property and takes effect at the next click, where flagged text is
        // refused only while it is true.
        obj.RejectIllegalWords = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnClickButton(IntPtr L)
    {
        // Three stack values are required: the instance, the sender (any Lua value, read with
        // GetVarObject) and an EventArgs.
        LuaScriptMgr.CheckArgsCount(L, 3);
        DialogSubmitTextButtonContent obj = (DialogSubmitTextButtonContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.DialogSubmitTextButtonContent");
        object sender = LuaScriptMgr.GetVarObject(L, 2);
        EventArgs e = (EventArgs)LuaScriptMgr.GetNetObject(L, 3, typeof(EventArgs));
        // This may pop a message box, call the base click handler, or do neither; Lua sees the
        // outcome only through CloseWindowOnClick and side effects.
        obj.OnClickButton(sender, e);
        // Nothing is pushed, so the Lua call returns no values.
        return 0;
    }

    /// <summary>
    /// GetClassType pushes this Type so Lua can refer to the C# class.
    /// </summary>
    static Type classType = typeof(DialogSubmitTextButtonContent);
}
