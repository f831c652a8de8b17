/*
 * Exposes the static members of CALTAVIA.Game.JumpTool to Lua under the name "FF.Game.JumpTool".
 * Register builds a table of method callbacks and a table of getter/setter pairs for two static
 * fields, then hands both to LuaScriptMgr.RegisterLib, so it must run before any script uses these
 * names. Each callback reads its arguments from the Lua stack starting at index 1, turns numbers
 * into int or enum values by casting, calls the matching static JumpTool member and pushes any
 * result. The int each callback returns is the number of values it left on the stack for Lua.
 */
using LuaInterface;
using System;
using System.Collections.Generic;
public class FF_Game_JumpToolWrap
{
    /// <summary>
    /// Cached once and pushed by GetClassType, so scripts can get the .NET Type without a lookup on
    /// each call.
    /// </summary>
    static Type classType = typeof(CALTAVIA.Game.JumpTool);

    public static void Register(IntPtr L)
    {
        // The strings are the names Lua sees. "JumpToDungeonForObtainItem" picks an overload from
        // the runtime argument types, while the three names with a "__Int32_..." suffix each bind
        // one fixed overload and skip that type test.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CanJumpToObtainWay", CanJumpToObtainWay),
            new LuaMethod("CanJump", CanJump),
            new LuaMethod("CanJumpToSystemDungeon", CanJumpToSystemDungeon),
            new LuaMethod("CanJumpToSystemShop", CanJumpToSystemShop),
            new LuaMethod("JumpToObtainWay", JumpToObtainWay),
            new LuaMethod("JumpTo", JumpTo),
            new LuaMethod("JumpToDungeon", JumpToDungeon),
            new LuaMethod("JumpToDungeonWithId", JumpToDungeonWithId),
            new LuaMethod("JumpToDungeonWithIdDirectly", JumpToDungeonWithIdDirectly),
            new LuaMethod("JumpToDungeonForObtainItem", JumpToDungeonForObtainItem),
            new LuaMethod("JumpToShop", JumpToShop),
            new LuaMethod("JumpToSystem", JumpToSystem),
            new LuaMethod("JumpToSystemFactionWar", JumpToSystemFactionWar),
            new LuaMethod("JumpToSystemNormalFactionWar", JumpToSystemNormalFactionWar),
            new LuaMethod("JumpToSystemXServerFactionWar", JumpToSystemXServerFactionWar),
            new LuaMethod("JumpToSystemTopArena", JumpToSystemTopArena),
            new LuaMethod("OpenModuleIfModuleUnlocked", OpenModuleIfModuleUnlocked),
            new LuaMethod("OpenModule", OpenModule),
            new LuaMethod("JumpToDungeonForObtainItem__Int32_ConfCost", JumpToDungeonForObtainItem__Int32_ConfCost),
            new LuaMethod("JumpToDungeonForObtainItem__Int32_ConfItem", JumpToDungeonForObtainItem__Int32_ConfItem),
			new LuaMethod("JumpToDungeonForObtainItem__Int32_Int32", JumpToDungeonForObtainItem__Int32_Int32),
			new LuaMethod("New", _CreateFF_Game_JumpTool),
            new LuaMethod("GetClassType", GetClassType),
		};

        // Each entry pairs a getter with a setter for one static field of JumpTool.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("ShowShop", get_ShowShop, set_ShowShop),
            new LuaField("dicDailyPlayType", get_dicDailyPlayType, set_dicDailyPlayType),
        };

        LuaScriptMgr.RegisterLib(L, "FF.Game.JumpTool", typeof(CALTAVIA.Game.JumpTool), regs, fields, null);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_JumpTool(IntPtr L)
    {
        // luaL_error raises a Lua error and does not return normally, so scripts that call New
        // always fail; the return below only satisfies the C# compiler.
        LuaDLL.luaL_error(L, "FF.Game.JumpTool class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Returning 1 tells Lua that one value, the Type object, was pushed as the result.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ShowShop(IntPtr L)
    {
        // Pushes whatever delegate the field holds now, including one installed by set_ShowShop.
        LuaScriptMgr.Push(L, CALTAVIA.Game.JumpTool.ShowShop);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_dicDailyPlayType(IntPtr L)
    {
        // PushDictionary is used here rather than the plain Push used for the other values.
        LuaScriptMgr.PushDictionary(L, CALTAVIA.Game.JumpTool.dicDailyPlayType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ShowShop(IntPtr L)
    {
        // The new value is read from stack index 3; indices 1 and 2 are not read by this setter.
        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        // Any non-function value is cast to the delegate type; a value that is not that delegate
        // makes the cast throw.
        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            CALTAVIA.Game.JumpTool.ShowShop = (CALTAVIA.FFAction<CALTAVIA.ConfShopConst.ShopType, int, bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.ConfShopConst.ShopType, int, bool>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            // A Lua function is wrapped in a C# lambda so C# code can call ShowShop like any
            // delegate. The lambda captures both func and the state pointer L from this setter
            // call.
            CALTAVIA.Game.JumpTool.ShowShop = (param0, param1, param2) =>
            {
                // BeginPCall returns the stack top before the call; EndPCall(top) restores it, so
                // each call leaves the Lua stack as it found it.
                int top = func.BeginPCall();
                // The cast to Enum makes the enum go through the Enum overload of Push rather than
                // another overload.
                LuaScriptMgr.Push(L, (Enum)param0);
                LuaScriptMgr.Push(L, param1);
                LuaScriptMgr.Push(L, param2);
                // The 3 is the number of arguments just pushed; it must match the three Push calls
                // above.
                func.PCall(top, 3);
                func.EndPCall(top);
            };
        }

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_dicDailyPlayType(IntPtr L)
    {
        // Replaces the whole dictionary rather than merging entries; a value of another type makes
        // the cast throw.
        CALTAVIA.Game.JumpTool.dicDailyPlayType = (Dictionary<CALTAVIA.ConfObtainWay.WayType, CALTAVIA.DailyPlayType>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<CALTAVIA.ConfObtainWay.WayType, CALTAVIA.DailyPlayType>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CanJumpToObtainWay(IntPtr L)
    {
        // CheckArgsCount demands exactly two arguments. GetNumber yields a double and the int cast
        // truncates toward zero, so 3.7 becomes 3 and -2.9 becomes -2.
        LuaScriptMgr.CheckArgsCount(L, 2);
        int obtainWayId = (int)LuaScriptMgr.GetNumber(L, 1);
        int powerNotEnough = (int)LuaScriptMgr.GetNumber(L, 2);
        bool o = CALTAVIA.Game.JumpTool.CanJumpToObtainWay(obtainWayId, powerNotEnough);
        // The bool result is pushed and 1 is returned so Lua receives it as the call's single
        // return value.
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CanJump(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        // The number is cast to int and then to the enum with no range check, so any integer, even
        // one with no named member, becomes a WayType value.
        CALTAVIA.ConfObtainWay.WayType wayType = (CALTAVIA.ConfObtainWay.WayType)(int)LuaScriptMgr.GetNumber(L, 1);
        int paramId1 = (int)LuaScriptMgr.GetNumber(L, 2);
        int paramId2 = (int)LuaScriptMgr.GetNumber(L, 3);
        bool o = CALTAVIA.Game.JumpTool.CanJump(wayType, paramId1, paramId2);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CanJumpToSystemDungeon(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        int typeIndex = (int)LuaScriptMgr.GetNumber(L, 1);
        bool o = CALTAVIA.Game.JumpTool.CanJumpToSystemDungeon(typeIndex);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CanJumpToSystemShop(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Same unchecked number-to-enum cast as in CanJump, here for ShopType.
        CALTAVIA.ConfShopConst.ShopType shopType = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 1);
        bool o = CALTAVIA.Game.JumpTool.CanJumpToSystemShop(shopType);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToObtainWay(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        int obtainWayId = (int)LuaScriptMgr.GetNumber(L, 1);
        CALTAVIA.Game.JumpTool.JumpToObtainWay(obtainWayId);
        // JumpToObtainWay's result, if any, is not passed back, so Lua receives no return values.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpTo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.ConfObtainWay.WayType wayType = (CALTAVIA.ConfObtainWay.WayType)(int)LuaScriptMgr.GetNumber(L, 1);
        int paramId1 = (int)LuaScriptMgr.GetNumber(L, 2);
        int paramId2 = (int)LuaScriptMgr.GetNumber(L, 3);
        CALTAVIA.Game.JumpTool.JumpTo(wayType, paramId1, paramId2);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToDungeon(IntPtr L)
    {
        // Zero arguments are required; a call with any arguments is rejected before JumpToDungeon
        // runs.
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.Game.JumpTool.JumpToDungeon();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToDungeonWithId(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        int instanceID = (int)LuaScriptMgr.GetNumber(L, 1);
        // The second argument is read as a bool.
        bool directlyShowDungeonSecondenceUI = LuaScriptMgr.GetBoolean(L, 2);
        CALTAVIA.Game.JumpTool.JumpToDungeonWithId(instanceID, directlyShowDungeonSecondenceUI);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToDungeonWithIdDirectly(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        int instanceID = (int)LuaScriptMgr.GetNumber(L, 1);
        CALTAVIA.Game.JumpTool.JumpToDungeonWithIdDirectly(instanceID);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToDungeonForObtainItem__Int32_ConfCost(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        int item = (int)LuaScriptMgr.GetNumber(L, 1);
        // GetNetObject is given the expected type ConfCost, so the argument is read as that type
        // before the call.
        CALTAVIA.ConfCost obtainPath = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfCost));
        CALTAVIA.Game.JumpTool.JumpToDungeonForObtainItem(item, obtainPath);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToDungeonForObtainItem(IntPtr L)
    {
        // lua_gettop gives the number of arguments passed, which together with their types selects
        // the overload.
        int count = LuaDLL.lua_gettop(L);

        // Tests run in this order and the first match wins: (int, int), then (int, ConfItem), then
        // (int, ConfCost). Any other count or types reaches the error branch.
        if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32), typeof(System.Int32)))
        {
            // lua_tonumber is used directly because CheckTypes has already matched the types of
            // both arguments.
            int item1 = (int)LuaDLL.lua_tonumber(L, 1);
            int itemID1 = (int)LuaDLL.lua_tonumber(L, 2);
            CALTAVIA.Game.JumpTool.JumpToDungeonForObtainItem(item1, itemID1);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32), typeof(CALTAVIA.ConfItem)))
        {
            int item2 = (int)LuaDLL.lua_tonumber(L, 1);
            // The object is fetched with GetLuaObject and cast; CheckTypes has already matched it
            // against ConfItem.
            CALTAVIA.ConfItem obtainPath1 = (CALTAVIA.ConfItem)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.JumpTool.JumpToDungeonForObtainItem(item2, obtainPath1);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32), typeof(CALTAVIA.ConfCost)))
        {
            int item3 = (int)LuaDLL.lua_tonumber(L, 1);
            CALTAVIA.ConfCost obtainPath2 = (CALTAVIA.ConfCost)LuaScriptMgr.GetLuaObject(L, 2);
            CALTAVIA.Game.JumpTool.JumpToDungeonForObtainItem(item3, obtainPath2);
            return 0;
        }
        else
        {
            // Raises a Lua error naming the method, so a bad call fails in the script instead of
            // running with wrong values.
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.JumpTool.JumpToDungeonForObtainItem");
        }

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToDungeonForObtainItem__Int32_ConfItem(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        int item = (int)LuaScriptMgr.GetNumber(L, 1);
        // Like the ConfCost variant, but fixed to the ConfItem overload.
        CALTAVIA.ConfItem obtainPath = (CALTAVIA.ConfItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItem));
        CALTAVIA.Game.JumpTool.JumpToDungeonForObtainItem(item, obtainPath);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToDungeonForObtainItem__Int32_Int32(IntPtr L)
    {
        // This fixed variant needs both arguments to be numbers; each is truncated to int.
        LuaScriptMgr.CheckArgsCount(L, 2);
        int item = (int)LuaScriptMgr.GetNumber(L, 1);
        int itemID = (int)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.Game.JumpTool.JumpToDungeonForObtainItem(item, itemID);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToShop(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Shop type and item id are both read as numbers; the shop type is cast to the enum
        // without a range check.
        CALTAVIA.ConfShopConst.ShopType shopType = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 1);
        int itemId = (int)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.Game.JumpTool.JumpToShop(shopType, itemId);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToSystem(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The first argument becomes a CmdID by the same unchecked integer cast; the second is
        // read as a bool.
        CALTAVIA.CmdID cmdId = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 1);
        bool directly = LuaScriptMgr.GetBoolean(L, 2);
        CALTAVIA.Game.JumpTool.JumpToSystem(cmdId, directly);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToSystemFactionWar(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.Game.JumpTool.JumpToSystemFactionWar();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToSystemNormalFactionWar(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.Game.JumpTool.JumpToSystemNormalFactionWar();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToSystemXServerFactionWar(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.Game.JumpTool.JumpToSystemXServerFactionWar();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToSystemTopArena(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.Game.JumpTool.JumpToSystemTopArena();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OpenModuleIfModuleUnlocked(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // ModuleName comes from an unchecked integer cast; JumpTool's bool result is pushed as the
        // one return value.
        CALTAVIA.ModuleName moduleName = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 1);
        int paramValue = (int)LuaScriptMgr.GetNumber(L, 2);
        bool o = CALTAVIA.Game.JumpTool.OpenModuleIfModuleUnlocked(moduleName, paramValue);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OpenModule(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.ModuleName moduleName = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 1);
        int paramValue = (int)LuaScriptMgr.GetNumber(L, 2);
        // A third number becomes an ActivityType, which is the only input OpenModule takes that
        // OpenModuleIfModuleUnlocked does not.
        CALTAVIA.ActivityType activityType = (CALTAVIA.ActivityType)(int)LuaScriptMgr.GetNumber(L, 3);
        bool o = CALTAVIA.Game.JumpTool.OpenModule(moduleName, paramValue, activityType);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
