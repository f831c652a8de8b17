/*
 * Helpers for the arena and top tournament screens: opening the normal arena main view, fetching a
 * top tournament enemy by position, and building the match VS command. ShowTopTournamentMatchVS
 * builds both sides of the VS screen and passes the command to UIMan for navigation. The player's
 * side comes from trial run data, with fight power and rank fetched from Lua, and the opponent's
 * side comes from the server role info. The fight callback forwards to the supplied Lua function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANRAREL;
using LANRAREL.Realm;
using LuaInterface;
using UnityEngine;

namespace CALTAVIA.Game
{
    public static class TrialTools
    {

        /// <summary>
        /// Opens the arena main view in normal arena mode, passing the listener and skipAnimation
        /// straight to NavigateShow.
        /// </summary>
        public static void JumpToNormalArenaEnemyDatasExisted(CALTAVIA.Unity.UINodeEventListener listener = null, bool skipAnimation = false)
        {

            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIArenaMain.Cmd(GUIArenaMain.UIType.NormalArena, CmdID.CmdArena), listener, skipAnimation);
        }

        public static DataEnemyItem GetTopTournamentEnemyItemByIntex(int index)
        {
            List<DataArenaEnemyItem> list = LuaGameAPI.GetTopTournamentEnemyDatas();
            // Returns null when Lua returns no list or index is at or beyond the list's end.
            if (list != null && index < list.Count)
                return list[index].ToDataEnemyItem();
            return null;
        }


        /// <summary>
        /// 显示Vs界面
        /// </summary>
        public static void ShowTopTournamentMatchVS(int dungeonId, GSimpleRoleInfo opponent, int rank, LuaFunction onFightAction)
        {
            GUIMatchVs.Cmd uiCmd = new GUIMatchVs.Cmd(CmdID.CmdTopTournamentMatchVs)
            {
                action = new GUIMatchVs.CmdActionOpen
                {
                    uiType = GUIArenaMain.UIType.TopTournament,
                    Type = BattlePositionType.Attack,
                    self = TopTournamentDataSelfItem(),
                    enemy = TopTournamentDataEnemyItem(opponent, rank),
                    onFight = (long enemyId) =>
                    {
                        // The enemy id supplied by the VS screen is not used; the Lua function is
                        // called with no arguments.
                        onFightAction.Call();
                    },
                    titleText = Locale.L("ui.top.tournament.title.toptournament"),
                    dungeonID = dungeonId,
                },
            };
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(uiCmd);
        }

        public static CALTAVIA.DataEnemyItem TopTournamentDataSelfItem()
        {
            // Refreshes CurUserData for the attack lineup first, so the converted entry reflects
            // the current attack troop.
            Singleton<DataRun>.Instance.trials.UpdateCurUserData(BattlePositionType.Attack);
            CALTAVIA.DataEnemyItem dataItem = Singleton<DataRun>.Instance.trials.CurUserData.ToDataEnemyItem();
            if (dataItem != null)
            {
                dataItem.serverId = Bean<ServerMan>.Instance.GetCurrentServerId();
                // Rank and displayed fight power both come from static functions on
                // FF.TopTournamentMan in Lua. The fight power shown is the buffed value, not one
                // read from the troop data.
                long rankValue = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnInt64("FF.TopTournamentMan", "GetFightPowerRank");
                dataItem.showTexts.Add(Locale.L("ui_trial_arena_match_vs_fight_power", Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnInt64("FF.TopTournamentMan", "GetBuffFightPower")));
                // A rank of zero or below shows the empty leaderboard text instead of a number.
                if (rankValue > 0)
                {
                    dataItem.showTexts.Add(Locale.L("ui.top.tournament.battle.fightpower.rank", rankValue));
                }
                else
                {
                    dataItem.showTexts.Add(Locale.L("ui.top.tournament.leaderboard.null"));
                }
                
            }
            return dataItem;
        }

        private static CALTAVIA.DataEnemyItem TopTournamentDataEnemyItem(GSimpleRoleInfo opponent, int rank)
        {
            // Adds the same two text lines as the player's entry, but the fight power and rank
            // come from the arguments.
            CALTAVIA.DataEnemyItem dataItem = NetDataUtil.ToDataEnemyItem(opponent);
            dataItem.showTexts.Add(Locale.L("ui_trial_arena_match_vs_fight_power", opponent.fightpower));
            if (rank > 0)
            {
                dataItem.showTexts.Add(Locale.L("ui.top.tournament.battle.fightpower.rank", rank));
            }
            else
            {
                dataItem.showTexts.Add(Locale.L("ui.top.tournament.leaderboard.null"));
            }
            return dataItem;
        }
    }
}
