/*
 * Exposes DialogItemScriberContent to Lua as FF.Game.DialogItemScriberContent, with a New
 * constructor covering all eight C# constructor forms, GetClassType, and read-only IconData, Name,
 * Text and Count fields. New resolves overloads at run time by argument count and stack types,
 * since Lua has no overloading. The field getters pull the instance from slot 1 and push one value
 * back.
 */
using System;
using LuaInterface;
using CALTAVIA;
using CALTAVIA.Game;

public class FF_Game_DialogItemScriberContentWrap
{
    public static void Register(IntPtr L)
    {
        // New builds instances, and GetClassType returns the wrapped System.Type.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("New", _CreateFF_Game_DialogItemScriberContent),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Every field has a null setter, so Lua can read IconData, Name, Text and Count but cannot
        // assign them.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("IconData", get_IconData, null),
            new LuaField("Name", get_Name, null),
            new LuaField("Text", get_Text, null),
            new LuaField("Count", get_Count, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF.Game.DialogItemScriberContent", typeof(DialogItemScriberContent), regs, fields, typeof(DialogContent<GUIDialogItemScriber>));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_DialogItemScriberContent(IntPtr L)
    {
        // Overloads are chosen first by argument count, then by CheckTypes on the stack slots
        // starting at index 1, in the order written; the first match wins.
        int count = LuaDLL.lua_gettop(L);

        if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(ConfItem)))
        {
            ConfItem item = (ConfItem)LuaScriptMgr.GetNetObject(L, 1, typeof(ConfItem));
            DialogItemScriberContent obj = new DialogItemScriberContent(item);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
        {
            // The (int) cast drops any fraction, so a Lua number 12.9 becomes item id 12.
            int itemId = (int)LuaScriptMgr.GetNumber(L, 1);
            DialogItemScriberContent obj = new DialogItemScriberContent(itemId);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(string)))
        {
            int itemId = (int)LuaScriptMgr.GetNumber(L, 1);
            string text = LuaScriptMgr.GetString(L, 2);
            DialogItemScriberContent obj = new DialogItemScriberContent(itemId, text);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(ConfItem), typeof(string)))
        {
            ConfItem item = (ConfItem)LuaScriptMgr.GetNetObject(L, 1, typeof(ConfItem));
            string text = LuaScriptMgr.GetString(L, 2);
            DialogItemScriberContent obj = new DialogItemScriberContent(item, text);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(int)))
        {
            int itemId = (int)LuaScriptMgr.GetNumber(L, 1);
            int itemCount = (int)LuaScriptMgr.GetNumber(L, 2);
            DialogItemScriberContent obj = new DialogItemScriberContent(itemId, itemCount);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(ConfItem), typeof(int)))
        {
            ConfItem item = (ConfItem)LuaScriptMgr.GetNetObject(L, 1, typeof(ConfItem));
            int itemCount = (int)LuaScriptMgr.GetNumber(L, 2);
            DialogItemScriberContent obj = new DialogItemScriberContent(item, itemCount);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(ConfItem), typeof(int), typeof(string)))
        {
            ConfItem item = (ConfItem)LuaScriptMgr.GetNetObject(L, 1, typeof(ConfItem));
            int itemCount = (int)LuaScriptMgr.GetNumber(L, 2);
            string text = LuaScriptMgr.GetString(L, 3);
            DialogItemScriberContent obj = new DialogItemScriberContent(item, itemCount, text);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(int), typeof(string)))
        {
            int itemId = (int)LuaScriptMgr.GetNumber(L, 1);
            int itemCount = (int)LuaScriptMgr.GetNumber(L, 2);
            string text = LuaScriptMgr.GetString(L, 3);
            DialogItemScriberContent obj = new DialogItemScriberContent(itemId, itemCount, text);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // This is reached for zero or more than three arguments, or when no type pattern
            // matches, for example New("a", 1) with a string first.
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogItemScriberContent.New");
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
    static int get_IconData(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogItemScriberContent obj = (DialogItemScriberContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "IconData");
        // IconData goes out through PushObject as an object reference, while Name, Text and Count
        // use Push for plain values.
        LuaScriptMgr.PushObject(L, obj.IconData);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Name(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogItemScriberContent obj = (DialogItemScriberContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Name");
        LuaScriptMgr.Push(L, obj.Name);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Text(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogItemScriberContent obj = (DialogItemScriberContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Text");
        LuaScriptMgr.Push(L, obj.Text);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Count(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogItemScriberContent obj = (DialogItemScriberContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Count");
        LuaScriptMgr.Push(L, obj.Count);
        return 1;
    }

    /// <summary>
    /// GetClassType pushes this Type so Lua can refer to the C# class.
    /// </summary>
    static Type classType = typeof(DialogItemScriberContent);
}
