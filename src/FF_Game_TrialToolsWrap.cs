/// <summary>
/// Exposes the static methods of CALTAVIA.Game.TrialTools to Lua scripts under the library name
/// FF.Game.TrialTools. Register builds a name-to-callback table and hands it to LuaScriptMgr once
/// per Lua state. Each callback follows the same pattern: check the argument count, read arguments
/// from the Lua stack by 1-based index, call the matching TrialTools method, push any result, and
/// return how many values it pushed. The only shared state is the cached classType, which
/// GetClassType returns to scripts.
/// </summary>
public class FF_Game_TrialToolsWrap
{
    private static System.Type classType = typeof(CALTAVIA.Game.TrialTools);

    public static void Register(System.IntPtr L)
    {
        // The string in each entry is the name Lua scripts call. "New" is bound to a callback that
        // only raises an error.
        LuaMethod[] array = new LuaMethod[]
        {
            new LuaMethod("JumpToNormalArenaEnemyDatasExisted", new LuaInterface.LuaCSFunction(JumpToNormalArenaEnemyDatasExisted)),
            new LuaMethod("GetTopTournamentEnemyItemByIntex", new LuaInterface.LuaCSFunction(GetTopTournamentEnemyItemByIntex)),
            new LuaMethod("ShowTopTournamentMatchVS", new LuaInterface.LuaCSFunction(ShowTopTournamentMatchVS)),
            new LuaMethod("TopTournamentDataSelfItem", new LuaInterface.LuaCSFunction(TopTournamentDataSelfItem)),
            new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateFF_Game_TrialTools)),
            new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType))
        };
        LuaScriptMgr.RegisterLib(L, "FF.Game.TrialTools", array);
    }
    
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateFF_Game_TrialTools(System.IntPtr L)
    {
        // Raises a Lua error, so scripts cannot create a TrialTools instance through New.
        LuaInterface.LuaDLL.luaL_error(L, "FF.Game.TrialTools class does not have a constructor function");
        return 0;
    }
    
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int GetClassType(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        // The return value tells Lua how many values were pushed, here one.
        return 1;
    }
    
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int JumpToNormalArenaEnemyDatasExisted(System.IntPtr L)
    {
        // Calls with an argument count other than two are rejected before any argument is read.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.UINodeEventListener arg0 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Unity.UINodeEventListener));
        bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
        CALTAVIA.Game.TrialTools.JumpToNormalArenaEnemyDatasExisted(arg0, arg1);
        return 0;
    }
    
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int GetTopTournamentEnemyItemByIntex(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Lua numbers arrive as doubles, and the cast truncates toward zero, so 2.7 becomes index
        // 2.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        CALTAVIA.DataEnemyItem returnValue = CALTAVIA.Game.TrialTools.GetTopTournamentEnemyItemByIntex(arg0);
        LuaScriptMgr.PushObject(L, returnValue);
        return 1;
    }
    
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int ShowTopTournamentMatchVS(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        LANRAREL.Realm.GSimpleRoleInfo arg1 = (LANRAREL.Realm.GSimpleRoleInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GSimpleRoleInfo));
        int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
        // The fourth argument is kept as a LuaFunction handle and passed to
        // ShowTopTournamentMatchVS unchanged.
        LuaInterface.LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 4);
        CALTAVIA.Game.TrialTools.ShowTopTournamentMatchVS(arg0, arg1, arg2, arg3);
        return 0;
    }
    
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int TopTournamentDataSelfItem(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.DataEnemyItem returnValue = CALTAVIA.Game.TrialTools.TopTournamentDataSelfItem();
        LuaScriptMgr.PushObject(L, returnValue);
        // Pushes exactly one result, matching the returned count.
        return 1;
    }
}
