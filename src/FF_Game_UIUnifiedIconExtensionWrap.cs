/*
 * Exposes the static extension methods of CALTAVIA.Game.UIUnifiedIconExtension to Lua scripts as a
 * library table named FF.Game.UIUnifiedIconExtension. Register builds a name-to-callback table and
 * hands it to LuaScriptMgr.RegisterLib. Each extension wrapper follows the same path: it reads its
 * arguments from the Lua stack by position, casts them to the C# types the extension expects,
 * calls the static method, pushes the returned UIUnifiedIcon and reports one result. ShowEx has
 * many C# overloads, so it is reachable two ways: a single ShowEx entry picks an overload at call
 * time from the argument count and runtime types, while each ShowEx__UIUnifiedIcon_... entry is
 * fixed to one overload. The only shared state is the static classType field read by GetClassType.
 */
using System;
using UnityEngine;
using LuaInterface;
using CALTAVIA;

/// <summary>
/// Holds only static members, and no instance of it is created by the code here; scripts reach it
/// solely through the functions Register installs.
/// </summary>
public class FF_Game_UIUnifiedIconExtensionWrap
{
    /// <summary>
    /// Must run against a live Lua state before any script uses the library, because until then the
    /// FF.Game.UIUnifiedIconExtension table is not set up by this class. Each LuaMethod pairs the
    /// string scripts call with the static callback that runs, so renaming a string changes the
    /// script-facing API, while renaming a C# method only requires updating its delegate reference
    /// here.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // The ShowEx__UIUnifiedIcon_... names spell out the parameter types after the icon,
        // letting a script bind to one overload without the runtime type tests that plain ShowEx
        // performs. A new extension overload needs its own wrapper and entry here to be callable
        // by a direct name, and a separate branch inside ShowEx to be reachable through the
        // generic name.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("SetDarkenEx", SetDarkenEx),
            new LuaMethod("SetActiveEx", SetActiveEx),
            new LuaMethod("SetAlphaEx", SetAlphaEx),
            new LuaMethod("SetOnClick", SetOnClick),
            new LuaMethod("ResetOnClick", ResetOnClick),
            new LuaMethod("ShowEx", ShowEx),
            new LuaMethod("ShowFractionEx", ShowFractionEx),
            new LuaMethod("ShowIconSpriteEx", ShowIconSpriteEx),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfCost", ShowEx__UIUnifiedIcon_ConfCost),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfBonus", ShowEx__UIUnifiedIcon_ConfBonus),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataAward", ShowEx__UIUnifiedIcon_DataAward),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfCurrency", ShowEx__UIUnifiedIcon_ConfCurrency),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfPet", ShowEx__UIUnifiedIcon_ConfPet),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfItem", ShowEx__UIUnifiedIcon_ConfItem),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfHero", ShowEx__UIUnifiedIcon_ConfHero),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfEidolon", ShowEx__UIUnifiedIcon_ConfEidolon),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfTitle", ShowEx__UIUnifiedIcon_ConfTitle),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfItemGem", ShowEx__UIUnifiedIcon_ConfItemGem),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfItemMagic", ShowEx__UIUnifiedIcon_ConfItemMagic),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfItemTreasure", ShowEx__UIUnifiedIcon_ConfItemTreasure),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfItemEquipment", ShowEx__UIUnifiedIcon_ConfItemEquipment),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfItemPetFragment", ShowEx__UIUnifiedIcon_ConfItemPetFragment),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfItemHeroFragment", ShowEx__UIUnifiedIcon_ConfItemHeroFragment),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfItemTreasureFragment", ShowEx__UIUnifiedIcon_ConfItemTreasureFragment),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfItemEquipmentFragment", ShowEx__UIUnifiedIcon_ConfItemEquipmentFragment),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataItem", ShowEx__UIUnifiedIcon_DataItem),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataLuckyBoardChangeCard", ShowEx__UIUnifiedIcon_DataLuckyBoardChangeCard),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataHero_Boolean", ShowEx__UIUnifiedIcon_DataHero_Boolean),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataHero", ShowEx__UIUnifiedIcon_DataHero),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfHomeLandDecorationBase", ShowEx__UIUnifiedIcon_ConfHomeLandDecorationBase),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataEidolon", ShowEx__UIUnifiedIcon_DataEidolon),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataItemGem", ShowEx__UIUnifiedIcon_DataItemGem),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataItemMagic", ShowEx__UIUnifiedIcon_DataItemMagic),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataItemTreasure", ShowEx__UIUnifiedIcon_DataItemTreasure),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataItemEquipment", ShowEx__UIUnifiedIcon_DataItemEquipment),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataItemHeroFragment", ShowEx__UIUnifiedIcon_DataItemHeroFragment),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataItemTreasureFragment", ShowEx__UIUnifiedIcon_DataItemTreasureFragment),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataItemEquipmentFragment", ShowEx__UIUnifiedIcon_DataItemEquipmentFragment),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfLuckyBoardBonus", ShowEx__UIUnifiedIcon_ConfLuckyBoardBonus),
            new LuaMethod("ShowEx__UIUnifiedIcon_HeroSkillData", ShowEx__UIUnifiedIcon_HeroSkillData),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataPetIconView", ShowEx__UIUnifiedIcon_DataPetIconView),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataCharacterSkin_DataHero_Boolean", ShowEx__UIUnifiedIcon_DataCharacterSkin_DataHero_Boolean),
            new LuaMethod("ShowEx__UIUnifiedIcon_DataCharacterSkin_DataHero", ShowEx__UIUnifiedIcon_DataCharacterSkin_DataHero),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfFarmAssistant", ShowEx__UIUnifiedIcon_ConfFarmAssistant),
            new LuaMethod("ShowEx__UIUnifiedIcon_ConfSkill", ShowEx__UIUnifiedIcon_ConfSkill),
            new LuaMethod("New", _CreateFF_Game_UIUnifiedIconExtension),
            new LuaMethod("GetClassType", GetClassType),
        };

        // The dotted string is the path scripts use to find these functions; the whole regs array
        // goes in this one call, so an entry missing from the array is never visible to Lua even
        // if its wrapper method exists.
        LuaScriptMgr.RegisterLib(L, "FF.Game.UIUnifiedIconExtension", regs);
    }

    /// <summary>
    /// Bound to the script name New so a script that tries to construct the extension class gets an
    /// explicit Lua error with a readable message instead of receiving an object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_UIUnifiedIconExtension(IntPtr L)
    {
        // luaL_error raises a Lua error carrying this message to the calling script; the return
        // after it only completes the method signature and pushes nothing.
        LuaDLL.luaL_error(L, "FF.Game.UIUnifiedIconExtension class does not have a constructor function");
        return 0;
    }

    /// <summary>
    /// Lets a script obtain the System.Type of CALTAVIA.Game.UIUnifiedIconExtension, read from the
    /// static classType field rather than computed per call.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the Type object itself, and the return of 1 tells Lua that exactly one value was
        // left on the stack as the result.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Script call form SetDarkenEx(icon, flag): slot 1 must hold the icon and slot 2 the boolean;
    /// the extension's returned icon is pushed so a script can feed it straight into the next call.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetDarkenEx(IntPtr L)
    {
        // Rejects any call whose argument count is not exactly two before reading the stack, so
        // the positional reads below never look past the supplied arguments.
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The icon is fetched with GetUnityObject and the expected type, the accessor this file
        // uses for every icon argument in the fixed-shape wrappers, then cast to UIUnifiedIcon.
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        // Slot 2 is read as a boolean; it is passed unchanged as the second argument of the
        // extension.
        bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.SetDarkenEx(arg0,arg1);
        // Whatever the extension returns, including a null reference if it returns one, is what
        // the script receives.
        LuaScriptMgr.Push(L, o);
        // Lua C functions report how many values they pushed; every extension wrapper here pushes
        // exactly one.
        return 1;
    }

    /// <summary>
    /// Same shape as SetDarkenEx, with slot 2 forwarded as the active flag: SetActiveEx(icon, flag)
    /// returns the icon the extension gives back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetActiveEx(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        // The flag goes to the extension as read; any visibility decision based on it is made
        // inside UIUnifiedIconExtension.SetActiveEx.
        bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.SetActiveEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Script call form SetAlphaEx(icon, alpha) with exactly two arguments; the alpha arrives as a
    /// Lua number and is narrowed before the call.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetAlphaEx(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        // GetNumber yields a double and the cast narrows it to float, so precision drops: Lua 0.3
        // becomes 0.300000012f. A double beyond float range becomes positive or negative infinity.
        // No clamping happens here, so values outside 0..1 reach the extension unchanged.
        float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.SetAlphaEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Script call form SetOnClick(icon, callback): slot 2 must be a Lua function, which is wrapped
    /// and handed to the extension to attach to the icon.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetOnClick(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        // The script function is converted into a LuaFunction object; the extension receives that
        // wrapper, not the raw stack value, so it can hold and invoke it after this call returns.
        LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.SetOnClick(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Takes only the icon and forwards it to ResetOnClick, the counterpart of SetOnClick; a call
    /// with any extra argument fails the count check.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ResetOnClick(IntPtr L)
    {
        // Exactly one argument is accepted, so a call such as ResetOnClick(icon, nil) fails here
        // even though the second value is nil.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ResetOnClick(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Direct binding to the ShowEx(icon, ConfCost) overload; unlike the generic ShowEx it does no
    /// type-based dispatch, so slot 2 is read as ConfCost unconditionally.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfCost(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        // GetNetObject fetches a plain .NET object from slot 2 with the expected type; the
        // explicit cast then fixes which ShowEx overload the compiler binds to below.
        CALTAVIA.ConfCost arg1 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfCost));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Generic ShowEx entry that chooses among all C# overloads at call time. It reads the argument
    /// count, then tests the two-argument overloads in a fixed order, then the two three-argument
    /// ones, then falls to the single four-argument form. The first branch whose CheckTypes test
    /// passes runs and returns; if none matches, a Lua error is raised. Example: ShowEx(icon, hero)
    /// with a DataHero has count 2 and skips the earlier two-argument tests until the DataHero
    /// branch.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx(IntPtr L)
    {
        // lua_gettop returns the number of values on the stack, which for a freshly called C
        // function equals the number of arguments the script passed.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemGem)))
        {
            // CheckTypes started at index 1 and covered both slots, so the untyped GetLuaObject
            // reads and casts in this branch rely on that test having already confirmed the types.
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.DataItemGem arg1 = (CALTAVIA.DataItemGem)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataEidolon)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.DataEidolon arg1 = (CALTAVIA.DataEidolon)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemTreasure)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.DataItemTreasure arg1 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemMagic)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.DataItemMagic arg1 = (CALTAVIA.DataItemMagic)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataLuckyBoardChangeCard)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.DataLuckyBoardChangeCard arg1 = (CALTAVIA.DataLuckyBoardChangeCard)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItem)))
        {
            // The DataItem branch comes after the DataItemGem, DataItemTreasure and DataItemMagic
            // branches but before DataItemEquipment; if an argument would pass more than one of
            // these tests, only the first listed branch runs, so reordering can change which
            // overload a script reaches.
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.DataItem arg1 = (CALTAVIA.DataItem)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfHomeLandDecorationBase)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfHomeLandDecorationBase arg1 = (CALTAVIA.ConfHomeLandDecorationBase)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataHero)))
        {
            // Only the two-argument DataHero overload is reached here; a call that also passes a
            // boolean has count 3 and skips every two-argument branch, landing in the
            // DataHero-plus-bool branch further down.
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.DataHero arg1 = (CALTAVIA.DataHero)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemEquipment)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.DataItemEquipment arg1 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataPetIconView)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.DataPetIconView arg1 = (CALTAVIA.DataPetIconView)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.HeroSkillData)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.HeroSkillData arg1 = (CALTAVIA.HeroSkillData)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfSkill)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfSkill arg1 = (CALTAVIA.ConfSkill)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfFarmArea.ConfFarmAssistant)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfFarmArea.ConfFarmAssistant arg1 = (CALTAVIA.ConfFarmArea.ConfFarmAssistant)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemTreasureFragment)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.DataItemTreasureFragment arg1 = (CALTAVIA.DataItemTreasureFragment)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemHeroFragment)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.DataItemHeroFragment arg1 = (CALTAVIA.DataItemHeroFragment)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfLuckyBoardBonus)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfLuckyBoardBonus arg1 = (CALTAVIA.ConfLuckyBoardBonus)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataItemEquipmentFragment)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.DataItemEquipmentFragment arg1 = (CALTAVIA.DataItemEquipmentFragment)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfHero)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfHero arg1 = (CALTAVIA.ConfHero)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItem)))
        {
            // The ConfItem test precedes the ConfItemHeroFragment, ConfItemPetFragment,
            // ConfItemGem and other ConfItem... tests, so an argument that satisfies both ConfItem
            // and a later ConfItem... test calls the ConfItem overload here instead.
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfItem arg1 = (CALTAVIA.ConfItem)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfTitle)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfTitle arg1 = (CALTAVIA.ConfTitle)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfEidolon)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfEidolon arg1 = (CALTAVIA.ConfEidolon)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfPet)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfPet arg1 = (CALTAVIA.ConfPet)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfBonus)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfBonus arg1 = (CALTAVIA.ConfBonus)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfCost)))
        {
            // Reaches the same overload as the direct ShowEx__UIUnifiedIcon_ConfCost entry, but
            // only after every earlier two-argument test has failed for the value in slot 2.
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfCost arg1 = (CALTAVIA.ConfCost)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfCurrency)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfCurrency arg1 = (CALTAVIA.ConfCurrency)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataAward)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.DataAward arg1 = (CALTAVIA.DataAward)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemHeroFragment)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfItemHeroFragment arg1 = (CALTAVIA.ConfItemHeroFragment)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemPetFragment)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfItemPetFragment arg1 = (CALTAVIA.ConfItemPetFragment)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemEquipmentFragment)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfItemEquipmentFragment arg1 = (CALTAVIA.ConfItemEquipmentFragment)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemTreasureFragment)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfItemTreasureFragment arg1 = (CALTAVIA.ConfItemTreasureFragment)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemMagic)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfItemMagic arg1 = (CALTAVIA.ConfItemMagic)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemGem)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfItemGem arg1 = (CALTAVIA.ConfItemGem)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemEquipment)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfItemEquipment arg1 = (CALTAVIA.ConfItemEquipment)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.ConfItemTreasure)))
        {
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.ConfItemTreasure arg1 = (CALTAVIA.ConfItemTreasure)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(Client.Character.DataCharacterSkin), typeof(CALTAVIA.DataHero)))
        {
            // Three arguments with a DataCharacterSkin in slot 2 select this overload;
            // ShowEx(icon, skin, hero) ends here, whereas ShowEx(icon, hero, true) fails this test
            // because slot 2 holds a DataHero.
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            Client.Character.DataCharacterSkin arg1 = (Client.Character.DataCharacterSkin)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.DataHero arg2 = (CALTAVIA.DataHero)LuaScriptMgr.GetLuaObject(L, 3);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1,arg2);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon), typeof(CALTAVIA.DataHero), typeof(bool)))
        {
            // Second three-argument branch, taken when slot 2 holds a DataHero and slot 3 passes
            // the bool test; ShowEx(icon, hero, false) therefore calls the DataHero-plus-bool
            // overload.
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetLuaObject(L, 1);
            CALTAVIA.DataHero arg1 = (CALTAVIA.DataHero)LuaScriptMgr.GetLuaObject(L, 2);
            // The flag is read with the raw Lua API; under Lua's truth rule only nil and false
            // give false, so the value is false only when the script passed false here.
            bool arg2 = LuaDLL.lua_toboolean(L, 3);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1,arg2);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 4)
        {
            // The four-argument branch runs no CheckTypes test; the typed getters below are the
            // only checks applied, and since there is only one four-argument overload, every
            // four-argument call arrives here.
            CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
            Client.Character.DataCharacterSkin arg1 = (Client.Character.DataCharacterSkin)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.DataCharacterSkin));
            CALTAVIA.DataHero arg2 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
            bool arg3 = LuaScriptMgr.GetBoolean(L, 4);
            CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1,arg2,arg3);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        // Reached when the count is not 2, 3 or 4, or when a two- or three-argument call matches
        // none of the type tests, such as ShowEx(icon) or ShowEx(icon, 5); the script receives
        // this message as a Lua error.
        LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UIUnifiedIconExtension.ShowEx");
        return 0;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfBonus); slot 2 must be a ConfBonus, with no fallback to
    /// other overloads.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfBonus(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfBonus arg1 = (CALTAVIA.ConfBonus)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfBonus));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, DataAward), for scripts that already know the argument's type
    /// and want to skip the dispatcher's chain of type tests.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataAward(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.DataAward arg1 = (CALTAVIA.DataAward)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataAward));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfCurrency); the icon must be in slot 1 and the currency
    /// entry in slot 2, exactly two arguments.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfCurrency(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfCurrency arg1 = (CALTAVIA.ConfCurrency)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfCurrency));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfPet); the cast to ConfPet is what selects that C#
    /// overload at compile time.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfPet(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfPet arg1 = (CALTAVIA.ConfPet)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfPet));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfItem); called directly, a ConfItem... object in slot 2 is
    /// read as ConfItem regardless of the dispatcher's ordering.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfItem(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfItem arg1 = (CALTAVIA.ConfItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItem));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfHero), the same overload the dispatcher reaches through
    /// its ConfHero branch.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfHero(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfHero arg1 = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfHero));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfEidolon); the config-side counterpart of the DataEidolon
    /// wrapper further down.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfEidolon(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfEidolon arg1 = (CALTAVIA.ConfEidolon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfEidolon));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfTitle), two arguments only, pushing back the icon the
    /// extension returns.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfTitle(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfTitle arg1 = (CALTAVIA.ConfTitle)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfTitle));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfItemGem), bypassing the dispatcher where a ConfItem
    /// branch is tested before this type.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfItemGem(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfItemGem arg1 = (CALTAVIA.ConfItemGem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemGem));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfItemMagic); same read-cast-call-push sequence as the
    /// other two-argument wrappers.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfItemMagic(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfItemMagic arg1 = (CALTAVIA.ConfItemMagic)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemMagic));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfItemTreasure), the last type the dispatcher tests among
    /// its two-argument branches.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfItemTreasure(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfItemTreasure arg1 = (CALTAVIA.ConfItemTreasure)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemTreasure));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfItemEquipment); the script-facing name must match the
    /// string registered in Register.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfItemEquipment(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfItemEquipment arg1 = (CALTAVIA.ConfItemEquipment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemEquipment));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfItemPetFragment); no DataItem counterpart for pet
    /// fragments appears among the registered names.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfItemPetFragment(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfItemPetFragment arg1 = (CALTAVIA.ConfItemPetFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemPetFragment));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfItemHeroFragment), paired with the DataItemHeroFragment
    /// wrapper further down.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfItemHeroFragment(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfItemHeroFragment arg1 = (CALTAVIA.ConfItemHeroFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemHeroFragment));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfItemTreasureFragment), exactly two arguments.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfItemTreasureFragment(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfItemTreasureFragment arg1 = (CALTAVIA.ConfItemTreasureFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemTreasureFragment));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfItemEquipmentFragment), exactly two arguments, icon
    /// first.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfItemEquipmentFragment(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfItemEquipmentFragment arg1 = (CALTAVIA.ConfItemEquipmentFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemEquipmentFragment));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, DataItem); called this way, a DataItem... object in slot 2
    /// goes to the DataItem overload instead of the more specific one the dispatcher may pick.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataItem(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.DataItem arg1 = (CALTAVIA.DataItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItem));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, DataLuckyBoardChangeCard), reading slot 2 with the expected
    /// type and casting it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataLuckyBoardChangeCard(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.DataLuckyBoardChangeCard arg1 = (CALTAVIA.DataLuckyBoardChangeCard)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataLuckyBoardChangeCard));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, DataHero, bool); requires exactly three arguments, so
    /// omitting the flag is an error here instead of a fallback to the two-argument form.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataHero_Boolean(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.DataHero arg1 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
        // Unlike the dispatcher's lua_toboolean read, the flag here comes from
        // LuaScriptMgr.GetBoolean, so the same script value goes through a different reader
        // depending on which entry was called.
        bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1,arg2);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for the two-argument ShowEx(icon, DataHero); use the _Boolean entry above to
    /// pass the extra flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataHero(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.DataHero arg1 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfHomeLandDecorationBase), two arguments, result pushed
    /// back to the script.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfHomeLandDecorationBase(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfHomeLandDecorationBase arg1 = (CALTAVIA.ConfHomeLandDecorationBase)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfHomeLandDecorationBase));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, DataEidolon), the same overload as the dispatcher's second
    /// branch.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataEidolon(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.DataEidolon arg1 = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataEidolon));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, DataItemGem), the overload the dispatcher tests first of all.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataItemGem(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.DataItemGem arg1 = (CALTAVIA.DataItemGem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemGem));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, DataItemMagic); slot 2 is fetched with GetNetObject typed as
    /// DataItemMagic.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataItemMagic(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.DataItemMagic arg1 = (CALTAVIA.DataItemMagic)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemMagic));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, DataItemTreasure), exactly two arguments.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataItemTreasure(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.DataItemTreasure arg1 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemTreasure));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, DataItemEquipment); through the dispatcher this type is
    /// tested after DataItem, so this entry is the one that always selects the DataItemEquipment
    /// overload.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataItemEquipment(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.DataItemEquipment arg1 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemEquipment));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, DataItemHeroFragment); through the dispatcher this type is
    /// tested after DataItem, whereas here the overload is fixed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataItemHeroFragment(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.DataItemHeroFragment arg1 = (CALTAVIA.DataItemHeroFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemHeroFragment));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, DataItemTreasureFragment), icon in slot 1, fragment in slot
    /// 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataItemTreasureFragment(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.DataItemTreasureFragment arg1 = (CALTAVIA.DataItemTreasureFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemTreasureFragment));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, DataItemEquipmentFragment), with the same fixed two-argument
    /// count check as its siblings.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataItemEquipmentFragment(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.DataItemEquipmentFragment arg1 = (CALTAVIA.DataItemEquipmentFragment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemEquipmentFragment));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfLuckyBoardBonus), the config counterpart of the
    /// DataLuckyBoardChangeCard entry.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfLuckyBoardBonus(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfLuckyBoardBonus arg1 = (CALTAVIA.ConfLuckyBoardBonus)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfLuckyBoardBonus));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, HeroSkillData); slot 2 is read as a plain .NET object of that
    /// type.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_HeroSkillData(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.HeroSkillData arg1 = (CALTAVIA.HeroSkillData)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.HeroSkillData));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, DataPetIconView), exactly two arguments.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataPetIconView(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.DataPetIconView arg1 = (CALTAVIA.DataPetIconView)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataPetIconView));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for the four-argument ShowEx(icon, skin, hero, flag); argument order matters,
    /// since slot 2 is read as DataCharacterSkin and slot 3 as DataHero.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataCharacterSkin_DataHero_Boolean(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        Client.Character.DataCharacterSkin arg1 = (Client.Character.DataCharacterSkin)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.DataCharacterSkin));
        CALTAVIA.DataHero arg2 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
        bool arg3 = LuaScriptMgr.GetBoolean(L, 4);
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1,arg2,arg3);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, skin, hero) without the flag; a fourth argument makes the
    /// count check fail rather than switching overloads.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_DataCharacterSkin_DataHero(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        Client.Character.DataCharacterSkin arg1 = (Client.Character.DataCharacterSkin)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.DataCharacterSkin));
        CALTAVIA.DataHero arg2 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1,arg2);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfFarmAssistant); the type is nested inside ConfFarmArea,
    /// so its full path appears in the read and the cast.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfFarmAssistant(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfFarmArea.ConfFarmAssistant arg1 = (CALTAVIA.ConfFarmArea.ConfFarmAssistant)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfFarmArea.ConfFarmAssistant));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed binding for ShowEx(icon, ConfSkill), the config-side skill overload next to the
    /// HeroSkillData one.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEx__UIUnifiedIcon_ConfSkill(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfSkill arg1 = (CALTAVIA.ConfSkill)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfSkill));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Takes the same ConfCost input as the ConfCost ShowEx wrappers but calls a different
    /// extension method, ShowFractionEx, and is registered under its own name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowFractionEx(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        CALTAVIA.ConfCost arg1 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfCost));
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowFractionEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Script call form ShowIconSpriteEx(icon, name): the second argument is read as a string and
    /// passed to the extension unchanged.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowIconSpriteEx(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
        // Slot 2 is converted to a C# string by LuaScriptMgr; any lookup of a sprite from this
        // value happens inside the extension.
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        CALTAVIA.Game.UIUnifiedIcon o = CALTAVIA.Game.UIUnifiedIconExtension.ShowIconSpriteEx(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

	/// <summary>
	/// Set once when the class's static fields are initialized and only read afterwards, by
	/// GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.UIUnifiedIconExtension);
}
