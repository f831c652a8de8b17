/*
 * Exposes DialogIconContent to Lua as FF.Game.DialogIconContent. Register installs a New
 * constructor, GetClassType and a read-only Sprite field, and names DialogContent<GUIDialogButton>
 * as the base type. Each callback reads its arguments from the Lua stack and returns how many
 * results it pushed.
 */
using System;
using LuaInterface;
using CALTAVIA;
using CALTAVIA.Game;

public class FF_Game_DialogIconContentWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("New", _CreateFF_Game_DialogIconContent),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Sprite", get_Sprite, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF.Game.DialogIconContent", typeof(DialogIconContent), regs, fields, typeof(DialogContent<GUIDialogButton>));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_DialogIconContent(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Only the argument count is checked. The single argument is read with GetLuaString, and
        // any other count raises a Lua error.
        if (count == 1)
        {
            string spriteName = LuaScriptMgr.GetLuaString(L, 1);
            DialogIconContent obj = new DialogIconContent(spriteName);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogIconContent.New");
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
    static int get_Sprite(IntPtr L)
    {
        // Slot 1 holds the instance the field is read on; a null target goes to NilTargetError,
        // which names the field.
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogIconContent obj = (DialogIconContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Sprite");
        LuaScriptMgr.Push(L, obj.Sprite);
        return 1;
    }

    /// <summary>
    /// GetClassType pushes this Type so Lua can refer to the C# class.
    /// </summary>
    static Type classType = typeof(DialogIconContent);
}
