/*
 * Exposes DialogLabelContent to Lua as FF.Game.DialogLabelContent. Register installs a New
 * constructor, GetClassType and a read-only Text field, with DialogContent<GUIDialogLabel> as the
 * base type. Each callback works on the Lua stack and returns its count of pushed results.
 */
using System;
using LuaInterface;
using CALTAVIA;
using CALTAVIA.Game;

public class FF_Game_DialogLabelContentWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("New", _CreateFF_Game_DialogLabelContent),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Text", get_Text, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF.Game.DialogLabelContent", typeof(DialogLabelContent), regs, fields, typeof(DialogContent<GUIDialogLabel>));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_DialogLabelContent(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Only the argument count is checked. The one argument is read as a string with
        // GetLuaString, and any other count raises a Lua error.
        if (count == 1)
        {
            string text = LuaScriptMgr.GetLuaString(L, 1);
            DialogLabelContent obj = new DialogLabelContent(text);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogLabelContent.New");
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
        // Slot 1 holds the instance; a null target goes to NilTargetError, which names the Text
        // field.
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogLabelContent obj = (DialogLabelContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Text");
        LuaScriptMgr.Push(L, obj.Text);
        return 1;
    }

    /// <summary>
    /// GetClassType pushes this Type so Lua can refer to the C# class.
    /// </summary>
    static Type classType = typeof(DialogLabelContent);
}
