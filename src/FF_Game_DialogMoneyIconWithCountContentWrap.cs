/*
 * Exposes DialogMoneyIconWithCountContent to Lua as FF.Game.DialogMoneyIconWithCountContent, with
 * a New constructor, GetClassType and read-only IconContent, Count and HideNonpositiveCount
 * fields. New maps the three C# constructors by argument count and slot types. The results carry
 * the already formatted count string and the wrapped icon, so Lua gets no raw amount.
 */
using System;
using LuaInterface;
using CALTAVIA;
using CALTAVIA.Game;

public class FF_Game_DialogMoneyIconWithCountContentWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("New", _CreateFF_Game_DialogMoneyIconWithCountContent),
            new LuaMethod("GetClassType", GetClassType),
        };

        // All three fields have null setters, so they are read-only from Lua.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("IconContent", get_IconContent, null),
            new LuaField("Count", get_Count, null),
            new LuaField("HideNonpositiveCount", get_HideNonpositiveCount, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF.Game.DialogMoneyIconWithCountContent", typeof(DialogMoneyIconWithCountContent), regs, fields, typeof(DialogContent<GUIDialogIconWithCount>));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_DialogMoneyIconWithCountContent(IntPtr L)
    {
        // The C# constructors default hideNonpositiveCount, but from Lua it must always be passed:
        // a bool second for the two-argument forms and a bool third for the three-argument form.
        int count = LuaDLL.lua_gettop(L);

        // ConfBonus is tried before ConfCost; a two-argument call with neither type in slot 1
        // falls through to the error.
        if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(ConfBonus), typeof(bool)))
        {
            ConfBonus bonus = (ConfBonus)LuaScriptMgr.GetNetObject(L, 1, typeof(ConfBonus));
            bool hideNonpositiveCount = LuaScriptMgr.GetBoolean(L, 2);
            DialogMoneyIconWithCountContent obj = new DialogMoneyIconWithCountContent(bonus, hideNonpositiveCount);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(ConfCost), typeof(bool)))
        {
            ConfCost cost = (ConfCost)LuaScriptMgr.GetNetObject(L, 1, typeof(ConfCost));
            bool hideNonpositiveCount = LuaScriptMgr.GetBoolean(L, 2);
            DialogMoneyIconWithCountContent obj = new DialogMoneyIconWithCountContent(cost, hideNonpositiveCount);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 3)
        {
            // The three-argument form is not type-checked. Slot 1 is read as a number and cast to
            // EGoodsType, so 2 becomes EGoodsType value 2, and slot 2 is cast to int, dropping any
            // fraction.
            EGoodsType goodsType = (EGoodsType)(int)LuaScriptMgr.GetNumber(L, 1);
            int goodsCount = (int)LuaScriptMgr.GetNumber(L, 2);
            bool hideNonpositiveCount = LuaScriptMgr.GetBoolean(L, 3);
            DialogMoneyIconWithCountContent obj = new DialogMoneyIconWithCountContent(goodsType, goodsCount, hideNonpositiveCount);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogMoneyIconWithCountContent.New");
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
    static int get_IconContent(IntPtr L)
    {
        // Slot 1 holds the instance; a null target goes to NilTargetError, which names the field.
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogMoneyIconWithCountContent obj = (DialogMoneyIconWithCountContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "IconContent");
        LuaScriptMgr.PushObject(L, obj.IconContent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Count(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogMoneyIconWithCountContent obj = (DialogMoneyIconWithCountContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Count");
        // Count is already a string, so a hidden amount reaches Lua as an empty string, not nil or
        // 0.
        LuaScriptMgr.Push(L, obj.Count);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HideNonpositiveCount(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        DialogMoneyIconWithCountContent obj = (DialogMoneyIconWithCountContent)target;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "HideNonpositiveCount");
        LuaScriptMgr.Push(L, obj.HideNonpositiveCount);
        return 1;
    }

    static Type classType = typeof(DialogMoneyIconWithCountContent);
}
