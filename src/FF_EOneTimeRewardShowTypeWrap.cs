/*
 * Exposes the EOneTimeRewardShowType enum to Lua under the name "FF.EOneTimeRewardShowType".
 * Register hands the enums table to LuaScriptMgr.RegisterLib. Each entry in that table pairs a
 * Lua-visible name with a callback that pushes one enum value onto the Lua stack. IntToEnum works
 * the other way, turning a Lua number into the enum.
 */
using System;
using LuaInterface;

public class FF_EOneTimeRewardShowTypeWrap
{
    public static void Register(System.IntPtr L)
    {
        // The static initializer fills enums before this static method first runs, so the table is
        // complete here.
        LuaScriptMgr.RegisterLib(L, "FF.EOneTimeRewardShowType", typeof(CALTAVIA.EOneTimeRewardShowType), enums);
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetNone(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.EOneTimeRewardShowType.None);
        // The return value tells Lua how many results were pushed, which is one here.
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetArena(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.EOneTimeRewardShowType.Arena);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetTower(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.EOneTimeRewardShowType.Tower);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetFactionBoss(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.EOneTimeRewardShowType.FactionBoss);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetEndlessChallenge(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.EOneTimeRewardShowType.EndlessChallenge);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetFactionRoutineDungeon(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.EOneTimeRewardShowType.FactionRoutineDungeon);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetTopArena(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.EOneTimeRewardShowType.TopArena);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int IntToEnum(System.IntPtr L)
    {
        // Reads argument 1 as a Lua number; the int cast drops any fraction, so 2.7 becomes 2.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        // The enum cast does not check membership, so a number like 99 yields an enum holding 99.
        CALTAVIA.EOneTimeRewardShowType o = (CALTAVIA.EOneTimeRewardShowType)arg0;
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// A new enum member needs both a getter above and an entry here before Lua can reach it.
    /// </summary>
    static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("None", GetNone),
		new LuaMethod("Arena", GetArena),
		new LuaMethod("Tower", GetTower),
		new LuaMethod("FactionBoss", GetFactionBoss),
		new LuaMethod("EndlessChallenge", GetEndlessChallenge),
		new LuaMethod("FactionRoutineDungeon", GetFactionRoutineDungeon),
		new LuaMethod("TopArena", GetTopArena),
		new LuaMethod("IntToEnum", IntToEnum),
	};
}
