/*
 * Builds a scrollable rules-and-rewards panel out of pooled row prefabs, driven by the
 * CmdRegulation command attached to the window. On each refresh it returns the previous rows to
 * their pools and then branches on the command. A normal command fills rows from a ConfRegulation
 * entry or a locale key prefix. A special command switches on its regulationType to a per-feature
 * builder, or hands off to Lua. Every Add...Part method takes a GameObject from its own pool,
 * fills its component, appends it to regulationPartList and parents it under root;
 * RefreshRegulationLayout then stacks the rows downward in list order. Start builds the pools, so
 * it must run before any row is added; OnShow and OnRefresh both call it, and the started flag
 * keeps it to one run.
 */
using System.Collections.Generic;

namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;
    using System;
    using System.Linq;
    using System.Text;
    using UnityEngine;

    /// <summary>
    /// Window whose whole body is rebuilt from the command returned by GetCmd each time OnRefresh
    /// runs, so switching the command and refreshing is enough to show a different rule set.
    /// </summary>
    public class GUIRegulation : GUIWindow
    {
        /// <summary>
        /// Wired to OnBtnClose once in Start; clicking it finishes the window with no result.
        /// </summary>
        public GameObject btnClose;

        /// <summary>
        /// Set only through RefreshTitle, which shows a default title key when the configured title
        /// is null or empty.
        /// </summary>
        public UILabel titleLabel;

        /// <summary>
        /// Parent of every generated row; each Add...Part method returns without adding anything
        /// when it is null.
        /// </summary>
        public UIPanel root;

        /// <summary>
        /// Reset to the top after each rebuild and then optionally moved by the command's
        /// scrollVec; when null, no scrolling is done.
        /// </summary>
        public UIScrollView scrollView;

        /// <summary>
        /// Row templates, one per row kind; InitRegulationParts turns each into the source of the
        /// pool with the matching name and hides the template itself.
        /// </summary>
        public GameObject separatorPartGo;
        public GameObject infoTitlePartGo;
        public GameObject infoDetailsPartGo;
        public GameObject infoDetailsCenterPartGo;
        public GameObject awardIconsPartGo;
        public GameObject rankAwardPartGo;
        public GameObject rankTitlePartGo;

        /// <summary>
        /// Makes Start a one-time setup, since it is called from both OnShow and OnRefresh and
        /// would otherwise add the click handler and build the pools again.
        /// </summary>
        private bool started;

        // object pool of part
        private GameObjectPool separatorGoPool;
        /// <summary>
        /// ResetRegulationPartList returns each row to the pool chosen by its PartType, so a row
        /// must come from the pool that matches its component type.
        /// </summary>
        private GameObjectPool infoTitleGoPool;
        private GameObjectPool infoDetailsGoPool;
        private GameObjectPool infoDetailsCenterGoPool;
        private GameObjectPool awardIconsGoPool;
        private GameObjectPool rankAwardGoPool;
        private GameObjectPool rankTitleGoPool;

        /// <summary>
        /// Full rebuild of the window body. The steps run in a fixed order: release old rows, build
        /// new ones, lay them out, then scroll. Layout reads regulationPartList in order, so it has
        /// to run after every row has been added.
        /// </summary>
        private void RefreshRegulationDetails()
        {
            if (Command == null)
                return;

            // Must come first; otherwise the new rows would be appended after the old ones and the
            // old rows would never go back to their pools.
            ResetRegulationPartList();
            // A command that is neither normal nor special leaves the body empty, but layout and
            // scrolling still run.
            if (Command is CmdRegulationNormal)
            {
                RefreshRegulationDetailsNormal();
            }
            else if (Command is CmdRegulationSpecial)
            {
                RefreshRegulationDetailsSpecial();
            }

            RefreshRegulationLayout();

            // The reset to the top happens before scrollVec is applied, so scrollVec is always an
            // offset from the top position and not from wherever the user last scrolled.
            ScrollToTop();

            // A zero vector means no extra jump.
            if (Command.scrollVec != Vector3.zero)
                ScrollToSpecial(Command.scrollVec);
        }

        /// <summary>
        /// Has two modes. When useCmdRegulation is set, the rules come from the ConfRegulation
        /// keyed by relatedCmdId, and if that lookup gives null, from the regulation of the
        /// ConfActivity with activityId. Otherwise the title key and a locale key prefix are read
        /// straight from the command.
        /// </summary>
        private void RefreshRegulationDetailsNormal()
        {
            var cmd = Command as CmdRegulationNormal;
            if (cmd == null)
                return;

            if (cmd.useCmdRegulation)
            {
                // active
                var regulationConf = Config.Get_E<CmdID, ConfRegulation>(cmd.relatedCmdId) ??
                    Config.Get<ConfActivity>(cmd.activityId).regulation;
                // A missing config or needShow false leaves both the title and the body unchanged
                // from whatever they were before.
                if (regulationConf != null && regulationConf.needShow)
                {
                    RefreshTitle(regulationConf.title);

                    if (regulationConf.details != null)
                    {
                        for (int i = 0; i < regulationConf.details.Length; i++)
                        {
                            // Title and desc are each optional per entry. An entry with only a
                            // desc adds a details row with no heading above it, and an entry with
                            // both adds two rows.
                            if (!string.IsNullOrEmpty(regulationConf.details[i].title))
                                AddRegulationInfoTitlePart(Locale.L(regulationConf.details[i].title));
                            if (!string.IsNullOrEmpty(regulationConf.details[i].desc))
                                AddRegulationInfoDetailsPart(Locale.L(regulationConf.details[i].desc));
                        }
                    }
                }
            }
            else
            {
                // passive
                RefreshTitle(cmd.titleLocale);

                // The prefix is expanded by AddRegulationInfoGroupPart into alternating title and
                // detail rows.
                AddRegulationInfoGroupPart(cmd.detailLocalePrefix);
            }
        }

        /// <summary>
        /// Any regulationType not listed in the switch adds no rows, and the window then shows only
        /// an empty laid-out body.
        /// </summary>
        private void RefreshRegulationDetailsSpecial()
        {
            var cmd = Command as CmdRegulationSpecial;
            if (cmd == null)
                return;

            switch (cmd.regulationType)
            {
                case RegulationType.REGULATION_TYPE_ARENA:
                    RefreshRegulationDetailsArena();
                    break;
                case RegulationType.REGULATION_TYPE_CRYSTAL_TRANSPORT:
                    RefreshRegulationDetailsCrystalTransport();
                    break;
                case RegulationType.REGULATION_TYPE_TOWER:
                    RefreshRegulationDetailsTower();
                    break;
                case RegulationType.REGULATION_TYPE_FACTION_WAR:
                    RefreshRegulationFactionWar();
                    break;
                case RegulationType.REGULATION_TYPE_TOURNAMENT:
                    RefreshRegulationTournament();
                    break;
                case RegulationType.REGULATION_TYPE_TOURNAMENT_SEASON:
                    RefreshRegulationTournamentSeason();
                    break;
                case RegulationType.REGULATION_TYPE_WORLD_BOSS:
                    RefreshRegulationWorldBoss();
                    break;
                case RegulationType.REGULATION_TYPE_LUHAN_FLOWER:
                    RefreshRegulationLuhanFlower();
                    break;
                case RegulationType.REGULATION_TYPE_STOCK:
                    RefreshRegulationStock();
                    break;
                case RegulationType.REGULATION_TYPE_SERVER_BATTLE:
                    RefreshRegulationServerBattle();
                    break;
                case RegulationType.REGULATION_TYPE_TOP_TOURNAMENT:
                    RefreshRegulationTopTournament();
                    break;
                case RegulationType.REGULATION_TYPE_LUA:
                    // For script-driven rules, Lua receives this window together with cmdId and
                    // activityId and builds the rows itself; C# adds nothing on this path.
                    LuaExtension.CallLua(this, "RefreshRegulationSpecial", cmd.cmdId, cmd.activityId);
                    break;
            }
        }

        /// <summary>
        /// Row order is: the player's current rank with its range, the reward icons for that rank,
        /// the best-rank reward line, two locale groups, and finally the full daily reward table.
        /// </summary>
        private void RefreshRegulationDetailsArena()
        {
            var arena = Singleton<DataRun>.Instance.trials;

            AddRegulationInfoDetailsCenterPart(Locale.L("ui_trial_arena_cur_everyday_reward_show", arena.CurRank, ArenaTools.GetRankRange(arena.CurRank)));

            var temp_rank = arena.CurRank;
            if (temp_rank <= 0) 
            {
                temp_rank = 1; // 玩家没有竞技场排名时默认显示第一名的奖励
            }
            // The lookup uses the clamped rank, so an unranked player sees the top rank's rewards.
            // A null result logs a crash and stops here, leaving only the first row in the body.
            var conf = ArenaTools.GetFitRankEveryConfig(temp_rank);

            if (conf == null)
            {
                LogMan.Crash("cur rank is invalid.ConfArenaEveryDayReward is null!  {0} ", arena.CurRank);
                return;
            }

            AddRegulationAwardIconsPart(conf.every_day_bonuses);

            AddRegulationInfoDetailsCenterPart(Locale.L("ui_trial_arena_max_rank_show", arena.highRankReward));

            AddRegulationInfoGroupPart("ui.regulation.detail.arena.fight");

            AddRegulationInfoGroupPart("ui.regulation.detail.arena.award");

            AddRegulationInfoTitlePart(Locale.L("ui_trial_arena_everyday_reward"));

            // The table is sorted by ascending min_rank so that each entry and its successor can
            // be passed together to ArenaTools.GetRankRangeFromConf. For example, min_ranks 1, 11
            // and 51 give the pairs (1,11), (11,51) and (51,null).
            var list = Config.ReadFullDict<ConfArenaEveryDayReward>().Values.ToList<ConfArenaEveryDayReward>();
            list.Sort(SortAreanEveryDayReward);

            for (int i = 0; i < list.Count; i++)
            {
                var data = list[i];
                var next = i < list.Count - 1 ? list[i + 1] : null;
                var rank = ArenaTools.GetRankRangeFromConf(data, next);
                // Only the last entry, which has no successor, uses the "_last" text key.
                if (i == list.Count - 1)
                {
                    AddRegulationRankAwardPart(string.Format(Locale.L("ui_trial_arena_rank_des_show_last", rank)), data.every_day_bonuses);
                }
                else
                {
                    AddRegulationRankAwardPart(string.Format(Locale.L("ui_trial_arena_rank_des_show", rank)), data.every_day_bonuses);
                }
            }
        }

        private void RefreshRegulationDetailsCrystalTransport()
        {
            // Rank of the local user's faction; the current-rank section is shown only when this
            // rank is positive.
            var rank = Bean<CrystalTransportMan>.Instance.GetFactionRank(Bean<LocalUserFactionMan>.Instance.FactionId);
            if (rank > 0)
            {
                var reward = 0;
                // GetRankReward fills reward through ref and also returns a value. The two are
                // shown as "reward-range", and reward alone picks the bonuses.
                var range = Bean<CrystalTransportMan>.Instance.GetRankReward(rank, ref reward);
                AddRegulationInfoDetailsCenterPart(Locale.L("ui.regulation.detail.crystal.transport.rank.title", rank, string.Format("{0}-{1}", reward, range)));
                AddRegulationAwardIconsPart(Bean<CrystalTransportMan>.Instance.GetBonusesByRank(reward));
            }

            AddRegulationInfoTitlePart(Locale.L("ui.regulation.detail.crystal.transport.rank.award.title"));
            // The rows follow the dictionary's enumeration order, since no sort is done here. Each
            // row's range text is built from the entry and its successor in that order.
            var rankList = Config.ReadFullDict<ConfCrystalTransportRankReward>().Values.ToList<ConfCrystalTransportRankReward>();
            var count = rankList.Count;
            for (int i = 0; i < count; i++)
            {
                var data = rankList[i];
                var nextData = i < rankList.Count - 1 ? rankList[i + 1] : null;
                var rankRange = CrystalTransportTool.GetRankRangeFromConf(data, nextData);
                // Bonuses for the row are looked up by the tier's minRank.
                AddRegulationRankAwardPart(rankRange, Bean<CrystalTransportMan>.Instance.GetBonusesByRank(data.minRank));
            }

            AddRegulationInfoGroupPart("ui.regulation.detail.crystal.transport.rank");

            AddRegulationInfoGroupPart("ui.regulation.detail.crystal.transport.activity");

            AddRegulationInfoGroupPart("ui.regulation.detail.crystal.transport.fight");

            AddRegulationInfoTitlePart(Locale.L("ui.regulation.detail.crystal.transport.quality.title"));

            // Receives a locale key prefix rather than display text; UIRegulationRankTitlePart
            // resolves it.
            AddRegulationRankTitlePart("ui.regulation.detail.crystal.transport.quality.rank.title");

            // Six fixed quality rows, White through Red, each with its own numbered locale key and
            // the bonuses for that color.
            AddRegulationRankAwardPart(Locale.L("ui.regulation.detail.crystal.transport.quality.rank.award.1"),
                Bean<CrystalTransportMan>.Instance.GetBonusesByColor(RaffleColorType.White));
            AddRegulationRankAwardPart(Locale.L("ui.regulation.detail.crystal.transport.quality.rank.award.2"),
                Bean<CrystalTransportMan>.Instance.GetBonusesByColor(RaffleColorType.Green));
            AddRegulationRankAwardPart(Locale.L("ui.regulation.detail.crystal.transport.quality.rank.award.3"),
                Bean<CrystalTransportMan>.Instance.GetBonusesByColor(RaffleColorType.Blue));
            AddRegulationRankAwardPart(Locale.L("ui.regulation.detail.crystal.transport.quality.rank.award.4"),
                Bean<CrystalTransportMan>.Instance.GetBonusesByColor(RaffleColorType.Purple));
            AddRegulationRankAwardPart(Locale.L("ui.regulation.detail.crystal.transport.quality.rank.award.5"),
                Bean<CrystalTransportMan>.Instance.GetBonusesByColor(RaffleColorType.Orange));
            AddRegulationRankAwardPart(Locale.L("ui.regulation.detail.crystal.transport.quality.rank.award.6"),
                Bean<CrystalTransportMan>.Instance.GetBonusesByColor(RaffleColorType.Red));
        }

        private void RefreshRegulationServerBattle()
        {
            // The win and lose icon rows come before the title and rule text, so they sit at the
            // top of the body.
            AddRegulationAwardIconsPart(Config.serverbattleconst.whole_server_win_awards, Locale.L("ui.server.battle.regulation.all.reward.win"));
            AddRegulationAwardIconsPart(Config.serverbattleconst.whole_server_lose_awards, Locale.L("ui.server.battle.regulation.all.reward.lose"));

            var regulationConf = Config.Get_E<CmdID, ConfRegulation>(CmdID.CmdServerBattleCurrency);
            if (regulationConf != null && regulationConf.needShow)
            {
                RefreshTitle(regulationConf.title);

                // A null details array ends the method here; nothing follows anyway.
                if (regulationConf.details == null)
                    return;
                for (int i = 0; i < regulationConf.details.Length; i++)
                {
                    AddRegulationDetail(regulationConf.details[i]);
                }
            }
        }

        /// <summary>
        /// 刷新对应排行榜的奖励
        /// </summary>
        private void RefreshRegulationTopTournament()
        {
            // 区服排行榜
            var zone_ranking = (int)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber(
                "CALTAVIA.TopTournamentMan", "GetZoneRank"); ;
            // Reward tiers for the zone ranking; the ranking itself is the number returned by the
            // Lua call, cast to int.
            ConfTournamentRankingAward[] zonerankingrewards = Config.toptournamentzonerankingrewards;
            if (zone_ranking > 0)
            {
                ConfBonus[] bonus = null;
                if (zonerankingrewards != null)
                {
                    // The tiers are walked in array order, keeping the last tier whose min_rank is
                    // not above the ranking and stopping at the first tier above it. For example,
                    // min_ranks 1, 11 and 51 with ranking 20 keep tier 11 and break at 51. This
                    // relies on the array already being ascending.
                    foreach (var reward in zonerankingrewards)
                    {
                        if (reward != null && zone_ranking < reward.min_rank)
                        {
                            break;
                        }
                        bonus = reward.rewards;
                    }
                }
                // Stays null when the ranking is below the first tier or the table is empty or
                // missing; then neither the rank line nor the icons are shown.
                if (bonus != null)
                {
                    AddRegulationInfoDetailsCenterPart(Locale.L("ui.top.tournament.regulation.zone.rank.desc", zone_ranking));
                    AddRegulationAwardIconsPart(bonus);
                }
            }

            // 全服排行榜
            var total_ranking = (int)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber(
                "CALTAVIA.TopTournamentMan", "GetTotalRank"); ;
            // Same tier walk as the zone ranking, applied to the total ranking and its own reward
            // table.
            ConfTournamentRankingAward[] totalrankingrewards = Config.toptournamentrankingrewards;
            if (total_ranking > 0)
            {
                ConfBonus[] bonus = null;
                if (totalrankingrewards != null)
                {
                    foreach (var reward in totalrankingrewards)
                    {
                        if (reward != null && total_ranking < reward.min_rank)
                        {
                            break;
                        }
                        bonus = reward.rewards;
                    }
                }
                if (bonus != null)
                {
                    AddRegulationInfoDetailsCenterPart(Locale.L("ui.top.tournament.regulation.total.rank.desc", total_ranking));
                    AddRegulationAwardIconsPart(bonus);
                }
            }

            var regulationConf = Config.Get_E<CmdID, ConfRegulation>(CmdID.CmdTopTournamentRegionCommonCurrency);
            // needShow false skips only the title and the rule text; the two reward tables below
            // are still added.
            if (regulationConf != null && regulationConf.needShow)
            {
                RefreshTitle(regulationConf.title);
                // A null details array returns here, so neither reward table below is added.
                if (regulationConf.details == null)
                    return;
                for (int i = 0; i < regulationConf.details.Length; i++)
                {
                    AddRegulationDetail(regulationConf.details[i]);
                }
            }

            // The heading is added even when the zone table is missing or empty, in which case it
            // has no rows under it.
            AddRegulationInfoTitlePart(Locale.L("ui.top.tournament.regulation.zone.rank.rewards.title"));
            if (zonerankingrewards != null && zonerankingrewards.Length > 0)
            {
                for (int i = 0, imax = zonerankingrewards.Length; i < imax; i++)
                {
                    var data = zonerankingrewards[i];
                    var next = i < imax - 1 ? zonerankingrewards[i + 1] : null;
                    // Each tier is paired with its successor to form its range text, and the last
                    // tier uses the "_last" key, as in the arena table.
                    var rank = ArenaTools.GetRankRangeForTopTournamentFromConf(data, next);
                    if (i == imax - 1)
                    {
                        AddRegulationRankAwardPart(string.Format(Locale.L("ui_trial_arena_rank_des_show_last", rank)),
                            data.rewards);
                    }
                    else
                    {
                        AddRegulationRankAwardPart(string.Format(Locale.L("ui_trial_arena_rank_des_show", rank)),
                            data.rewards);
                    }
                }
            }

            AddRegulationInfoTitlePart(Locale.L("ui.top.tournament.regulation.total.rank.rewards.title"));
            if (totalrankingrewards != null && totalrankingrewards.Length > 0)
            {
                for (int i = 0, imax = totalrankingrewards.Length; i < imax; i++)
                {
                    var data = totalrankingrewards[i];
                    var next = i < imax - 1 ? totalrankingrewards[i + 1] : null;
                    var rank = ArenaTools.GetRankRangeForTopTournamentFromConf(data, next);
                    if (i == imax - 1)
                    {
                        AddRegulationRankAwardPart(string.Format(Locale.L("ui_trial_arena_rank_des_show_last", rank)),
                            data.rewards);
                    }
                    else
                    {
                        AddRegulationRankAwardPart(string.Format(Locale.L("ui_trial_arena_rank_des_show", rank)),
                            data.rewards);
                    }
                }
            }
        }

        private void RefreshRegulationDetailsTower()
        {
            var tower = Singleton<DataRun>.Instance.trials;
            var temp_rank = tower.CurTowerRank;
            // A rank of zero or less means no tower rank, and the no-reward text replaces the rank
            // and range line.
            if (temp_rank <= 0)
            {
                AddRegulationInfoDetailsCenterPart(Locale.L("ui_trial_tower_cur_everyday_reward_show_no_reward"));
            }
            else
            {
                AddRegulationInfoDetailsCenterPart(Locale.L("ui_trial_tower_cur_everyday_reward_show", tower.CurTowerRank, TowerTools.GetRankRange(tower.CurTowerRank)));
            }
            var cur_rank = tower.CurTowerRank;
            if (cur_rank > 0)
            {
                // No icons are shown when no reward tier fits the current rank.
                var rankconf = TowerTools.GetFitTowerRankRewardConfig(cur_rank);
                if (rankconf != null)
                {
                    AddRegulationAwardIconsPart(rankconf.reward);
                }
            }

            // One builder serves all three sections. Each section becomes a single details row
            // with one localized line per key, and Length = 0 clears the builder between sections.
            var sbuilder = new StringBuilder();
            AddRegulationInfoTitlePart(Locale.L("ui_tower_rule_des_title"));
            foreach (var str in Config.towerconst.rule_des_array)
            {
                sbuilder.AppendLine(Locale.L(str));
            }
            AddRegulationInfoDetailsPart(sbuilder.ToString());
            sbuilder.Length = 0;

            AddRegulationInfoTitlePart(Locale.L("ui_tower_point_des_title"));
            foreach (var str in Config.towerconst.point_des_array)
            {
                sbuilder.AppendLine(Locale.L(str));
            }
            AddRegulationInfoDetailsPart(sbuilder.ToString());
            sbuilder.Length = 0;

            AddRegulationInfoTitlePart(Locale.L("ui_tower_money_des_title"));
            foreach (var str in Config.towerconst.tower_money_des_array)
            {
                sbuilder.AppendLine(Locale.L(str));
            }
            AddRegulationInfoDetailsPart(sbuilder.ToString());

            var list = Config.ReadFullDict<ConfTowerRankReward>().Values.ToList<ConfTowerRankReward>();
            // Sorted by ascending min_level so each entry and its successor give the range passed
            // to TowerTools.GetRankRangeFromConf.
            list.Sort((ConfTowerRankReward s1, ConfTowerRankReward s2) => s1.min_level.CompareTo(s2.min_level));

            var count = list.Count;
            for (int i = 0; i < count; i++)
            {
                var data = list[i];
                var nextData = i < list.Count - 1 ? list[i + 1] : null;
                var rankRange = TowerTools.GetRankRangeFromConf(data, nextData);
                AddRegulationRankAwardPart(Locale.L("ui_trial_tower_rank_des_show", rankRange), data.reward);
            }
        }

        private void RefreshRegulationFactionWar()
        {
            ConfRegulation regulationConfig = Config.Get_E<CmdID, ConfRegulation>(CmdID.CmdFactionWarEnrollCommonCurrency);
            // Every details entry adds a title row and then a desc row, with no empty-string
            // check, unlike AddRegulationDetail.
            for (int i = 0; i < regulationConfig.details.Length; i++)
            {
                AddRegulationInfoTitlePart(Locale.L(regulationConfig.details[i].title));
                AddRegulationInfoDetailsPart(Locale.L(regulationConfig.details[i].desc));
            }

            // Fixed display order of the four groups; for each group the personal table is added
            // first and then the faction table.
            FactionWarGroupType[] factionWarGroupTypes = new FactionWarGroupType[] { FactionWarGroupType.Diamond, FactionWarGroupType.Gold, FactionWarGroupType.Silver, FactionWarGroupType.Bronze };
            // The tables are added only when the personal reward config has exactly four entries,
            // one per group. Otherwise an error is logged and only the rule text is shown.
            if (Config.factionwarpersonalrewards.Count == factionWarGroupTypes.Length)
            {
                for (int i = 0; i < factionWarGroupTypes.Length; i++)
                {
                    AddPersonalAwardRegulation(Config.Get_E<FactionWarGroupType, ConfFactionWarPersonalReward>(factionWarGroupTypes[i], true));
                    AddFactionAwardRegulation(Config.Get_E<FactionWarGroupType, ConfFactionWarFactionReward>(factionWarGroupTypes[i], true));
                }
            }
            else
            {
                LogMan.Error("公会战奖励预览的配置和枚举个数不一致");
            }

            // Layout and scrolling run here and again in RefreshRegulationDetails after this
            // returns; the second pass gives the same offsets because no rows are added in
            // between.
            RefreshRegulationLayout();
            ScrollToTop();
        }

        /// <summary>
        /// Shared helper that sets the title and adds the detail rows for one CmdID. A missing or
        /// hidden config adds nothing and leaves the current title in place.
        /// </summary>
        private void AddRegulationInfo(CmdID cmdId)
        {
            var regulationConf = Config.Get_E<CmdID, ConfRegulation>(cmdId);
            if (regulationConf == null || !regulationConf.needShow)
            {
                return;
            }

            RefreshTitle(regulationConf.title);

            var detailsLength = regulationConf.details != null ? regulationConf.details.Length : 0;
            for (int i = 0; i < detailsLength; i++)
            {
                AddRegulationDetail(regulationConf.details[i]);
            }
        }

        private void AddRegulationDetail(ConfRegulation.DetailItem detail)
        {
            // The raw title and desc fields decide whether each row appears, while the Title and
            // Desc properties supply the shown text.
            if (!string.IsNullOrEmpty(detail.title))
                AddRegulationInfoTitlePart(detail.Title);
            if (!string.IsNullOrEmpty(detail.desc))
                AddRegulationInfoDetailsPart(detail.Desc);
        }

        private void RefreshRegulationTournament()
        {
            // The own-rank line and its icons are shown only while the current season is open and
            // the player has a positive ranking.
            if (Bean<TournamentMan>.Instance.CurrentSeasonIsOpen() && Bean<TournamentMan>.Instance.GetRanking() > 0)
            {
                AddRegulationInfoDetailsCenterPart(Locale.L("ui.tournament.regulation.season.awards.self",
                        (Bean<TournamentMan>.Instance.GetRanking()), GetTournamentMyRankRange()));
                AddRegulationAwardIconsPart(Bean<TournamentMan>.Instance.GetRankingRewards());
            }

            AddRegulationInfo(CmdID.CmdTournamentCommonCurrency);
            // The season table comes after the rule text, so it is the last section of the body.
            AddTournamentSeasonAwardRegulation();
        }

        private void RefreshRegulationTournamentSeason()
        {
            var regulationConf = Config.Get_E<CmdID, ConfRegulation>(CmdID.CmdTournamentMain);
            if (regulationConf == null || !regulationConf.needShow)
                return;

            RefreshTitle(regulationConf.title);
            // At least two details entries are required. Entry 0 is the NORMAL season text and
            // entry 1 is the BO3 text; any other season type sets only the title.
            if (regulationConf.details == null || regulationConf.details.Length < 2)
                return;

            switch (Bean<TournamentMan>.Instance.GetCurrenSeasonType())
            {
                case SeasonType.NORMAL:
                    AddRegulationDetail(regulationConf.details[0]);
                    break;
                case SeasonType.BO3:
                    AddRegulationDetail(regulationConf.details[1]);
                    break;
            }
        }

        private void RefreshRegulationWorldBoss()
        {
            // The Lua call returns an array; only element 1 is read below, as the player's rank.
            var seft_ret = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(
                "CALTAVIA.WorldBossMan", "GetSelfDamageInfo");

            var dict = Config.ReadFullDict<ConfWorldBossRankingReward>();
            // The pooled list is released when the using block ends, so
            // AddWorldBossDailyAwardRegulation has to be called inside it.
            using (var list = TempList<ConfWorldBossRankingReward>.Alloc())
            {
                list.Clear();
                var itr = dict.Values.GetEnumerator();
                while (itr.MoveNext()) { list.Add(itr.Current); }
                list.TrimExcess();
                // Ascending min_rank puts the largest threshold last; that last entry supplies the
                // default rank and the default bonuses.
                list.Sort((ConfWorldBossRankingReward l, ConfWorldBossRankingReward r)
                    => l.min_rank.CompareTo(r.min_rank));

                var rank = list[list.Count - 1].min_rank;
                string self_reward_str = Locale.L("ui.worldboss.regulation.daily.awards.self_2", rank);

                // The default is replaced only when Lua returns exactly two elements, element 1 is
                // not null and it converts to a positive int. The shown text then switches from
                // self_2 to self_1.
                if (2 == seft_ret.Length && seft_ret[1] != null)
                {
                    var int_rank = Convert.ToInt32(seft_ret[1]);
                    if (0 < int_rank)
                    {
                        rank = int_rank;
                        self_reward_str = Locale.L("ui.worldboss.regulation.daily.awards.self_1", rank);
                    }
                }

                // The first tier whose min_rank is at least the rank wins, so min_rank acts as the
                // tier's upper bound. For example, tiers 10, 50 and 100 with rank 30 pick tier 50,
                // while a rank above 100 keeps the last tier.
                ConfBonus[] bonuses = list[list.Count - 1].bonuses;
                for (int i = 0; i < list.Count; ++i)
                {
                    if (list[i].min_rank >= rank)
                    {
                        bonuses = list[i].bonuses;
                        break;
                    }
                }

                AddRegulationInfoDetailsCenterPart(self_reward_str);
                AddRegulationAwardIconsPart(bonuses);

                AddRegulationInfo(CmdID.CmdWorldBossCurrency);

                AddWorldBossDailyAwardRegulation(list);
            }
        }

        private void RefreshRegulationLuhanFlower()
        {
            // Element 0 of the returned array is read as the player's rank, and only when the
            // array has at least two elements.
            var seft_ret = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(
                "CALTAVIA.Game.GUIFortuneLuhanFlower", "GetSelfInfo");

            // The size warning is paused only around the full dictionary read; the enumerator
            // obtained here is iterated after the warning resumes.
            ConfigStreamReader.PauseSizeWarning(ConfigStreamReader.Reasons.Loading);
            var dict = Config.ReadFullDict<ConfFortuneLuHanFlowerRankingAward>();
            var iter = dict.Values.GetEnumerator();
            ConfigStreamReader.ResumeSizeWarning(ConfigStreamReader.Reasons.Loading);

            using (var list = TempList<ConfFortuneLuHanFlowerRankingAward>.Alloc())
            {
                list.Clear();
                while (iter.MoveNext()) { list.Add(iter.Current); }
                list.TrimExcess();
                // Ascending max_rank, so the last entry holds the largest bound and serves as the
                // default tier.
                list.Sort((ConfFortuneLuHanFlowerRankingAward l, ConfFortuneLuHanFlowerRankingAward r)
                    => l.max_rank - r.max_rank);

                int i = list.Count;
                // An empty config logs an error and returns before any row is added.
                if (i <= 0)
                {
                    LogMan.Error("ConfFortuneLuHanFlowerRankingAward: ＠策划大大，没有任何配置啊(づ｡◕‿‿◕｡)づ");
                    return;
                }

                var rank = list[i - 1].max_rank;
                var bonuses = list[i - 1].bonuses;
                string self_reward_str = Locale.L("ui.fortune.luhan.info.ranking.awards.self_2", rank);

                if (2 <= seft_ret.Length && seft_ret[0] != null)
                {
                    var int_rank = Convert.ToInt32(seft_ret[0]);
                    if (int_rank > 0)
                    {
                        rank = int_rank;
                        self_reward_str = Locale.L("ui.fortune.luhan.info.ranking.awards.self_1", rank);
                    }
                }

                // Picks the first tier whose max_rank is at least the rank. For example, bounds 3,
                // 10 and 50 with rank 7 pick the tier with bound 10; when no bound is high enough,
                // the last tier is kept.
                for (int j = 0; j < i; j++)
                {
                    if (list[j].max_rank >= rank)
                    {
                        bonuses = list[j].bonuses;
                        break;
                    }
                }

                AddRegulationInfoDetailsCenterPart(self_reward_str);
                AddRegulationAwardIconsPart(bonuses);

                AddRegulationInfo(CmdID.CmdFortuneLuhanFlowerRule);

                AddLuhanFlowerRankingAwards(list);
            }
        }

        private void RefreshRegulationStock()
        {
            // The team fund comes from Lua as a 64-bit value and is cast to int before being added
            // to the player's StockFund.
            var teamFund = Singleton<VirtualLuaMan>.Instance.CallLuaExtendMethodAndReturnInt64("CALTAVIA.StockMan", "GetStockTotalValue");
            var dict = Config.ReadFullDict<ConfStockAccountReward>();
            var total = Bean<RoleMan>.Instance.StockFund + (int)teamFund;

            ConfBonus[] bonuses = null;
            // The dictionary is not sorted here, so bonuses ends as the last entry in enumeration
            // order whose total_fund is at or below the total.
            foreach (var item in dict.Values)
            {
                if (total >= item.total_fund)
                    bonuses = item.bonuses;
            }
            // No qualifying entry means a text-only line that shows the total and no icons.
            if (bonuses == null)
            {
                AddRegulationInfoDetailsCenterPart(Locale.L("ui.stock.no.reward.des", total));
            }
            else
            {
                AddRegulationInfoDetailsCenterPart(Locale.L("ui.stock.reward.des", total));
                AddRegulationAwardIconsPart(bonuses);
            }

            var regulationConf = Config.Get_E<CmdID, ConfRegulation>(CmdID.CmdStockCommonCurrency);
            if (regulationConf != null && regulationConf.needShow)
            {
                RefreshTitle(regulationConf.title);

                // A null details array returns here, which also skips the reward table below.
                if (regulationConf.details == null)
                    return;
                for (int i = 0; i < regulationConf.details.Length; i++)
                {
                    AddRegulationDetail(regulationConf.details[i]);
                }
            }
            AddRegulationInfoTitlePart(Locale.L("ui.stock.regulation.reward.title"));

            using (var list = TempList<ConfStockAccountReward>.Alloc())
            {
                list.Clear();
                var iter = dict.Values.GetEnumerator();
                while (iter.MoveNext())
                {
                    list.Add(iter.Current);
                }
                // Sorted by descending total_fund. The first row uses the "top" text with its own
                // threshold, and each later row spans its threshold up to the previous threshold
                // minus one. For example, 1000, 500 and 100 give 1000 and above, 500 to 999, and
                // 100 to 499.
                list.Sort((ConfStockAccountReward l, ConfStockAccountReward r)
                    => r.total_fund - l.total_fund);
                var preIndex = 0;
                for (int j = 0; j < list.Count; j++)
                {
                    string text = null;
                    if (j == 0)
                        text = Locale.L("ui.stock.regulation.top", list[j].total_fund.ToString());
                    else
                        text = Locale.L("ui.stock.regulation.range", list[j].total_fund.ToString(), (preIndex - 1).ToString());
                    preIndex = list[j].total_fund;
                    AddRegulationRankAwardPart(Locale.L("ui.stock.regulation.fund", text), list[j].bonuses);
                }
            }
        }

        /// <summary>
        /// Interval rows come from consecutive rankThreshold values: the first row starts at 1 and
        /// each later row starts one past the previous threshold. For example, thresholds 3, 10 and
        /// 50 give 1-3, 4-10 and 11-50.
        /// </summary>
        private void AddPersonalAwardRegulation(ConfFactionWarPersonalReward confPersonalReward)
        {
            AddRegulationInfoTitlePart(Locale.L(confPersonalReward.rewardTitle));
            ConfFactionWarPersonalBonus[] factionWarPersonalRewards = confPersonalReward.personalBonuses;
            for (int i = 0; i < factionWarPersonalRewards.Length; i++)
            {
                int leftRank;
                if (i > 0)
                {
                    leftRank = factionWarPersonalRewards[i - 1].rankThreshold + 1;
                }
                else
                {
                    leftRank = 1;
                }
                int rightRank = factionWarPersonalRewards[i].rankThreshold;
                AddRegulationRankAwardPart(
                    Bean<FactionWarMan>.Instance.GetRankAwardInterval(leftRank, rightRank),
                    factionWarPersonalRewards[i].bonuses);
            }
        }

        /// <summary>
        /// Same interval scheme as the personal table, using each bonus's rank as the upper end.
        /// </summary>
        private void AddFactionAwardRegulation(ConfFactionWarFactionReward confFactionReward)
        {
            AddRegulationInfoTitlePart(Locale.L(confFactionReward.rewardTitle));
            ConfFactionWarFactionBonus[] factionWarFactionRewards = confFactionReward.factionBonuses;
            for (int i = 0; i < factionWarFactionRewards.Length; i++)
            {
                int leftRank;
                if (i > 0)
                {
                    leftRank = factionWarFactionRewards[i - 1].rank + 1;
                }
                else
                {
                    leftRank = 1;
                }
                int rightRank = factionWarFactionRewards[i].rank;
                AddRegulationRankAwardPart(
                    Bean<FactionWarMan>.Instance.GetRankAwardInterval(leftRank, rightRank),
                    factionWarFactionRewards[i].bonuses);
            }
        }

        /// <summary>
        /// Entry i is paired with the previous entry as left and itself as right, except that the
        /// last entry gets a null right. For three entries the pairs are (null,a0), (a0,a1) and
        /// (a1,null).
        /// </summary>
        private void AddTournamentSeasonAwardRegulation()
        {
            var areaConf = Bean<TournamentMan>.Instance.GetRankingAwardByArea();
            if (areaConf == null || areaConf.Length == 0)
                return;

            AddRegulationInfoTitlePart(Locale.L("ui.tournament.regulation.season.awards"));
            for (var i = 0; i < areaConf.Length; i++)
            {
                var leftConf = i == 0 ? null : areaConf[i - 1];
                var rightConf = i == areaConf.Length - 1 ? null : areaConf[i];
                var rankRange = GetTournamentRankRangeFromConf(leftConf, rightConf);
                // With a null right, the last row takes its rewards from areaConf[i] directly.
                if (rightConf == null)
                {
                    AddRegulationRankAwardPart(rankRange, areaConf[i].rewards);
                }
                else
                {
                    AddRegulationRankAwardPart(rankRange, rightConf.rewards);
                }

            }
        }

        /// <summary>
        /// Finds the first area entry whose min_rank is at or above the ranking and builds its
        /// range with the same left/right pairing as the season table, so the text matches that
        /// table's row. It returns an empty string when there is no table or no entry fits.
        /// </summary>
        private string GetTournamentMyRankRange()
        {
            var areaConf = Bean<TournamentMan>.Instance.GetRankingAwardByArea();
            if (areaConf == null || areaConf.Length == 0)
                return string.Empty;

            for (var i = 0; i < areaConf.Length; i++)
            {
                if (Bean<TournamentMan>.Instance.GetRanking() <= areaConf[i].min_rank)
                {
                    return GetTournamentRankRangeFromConf(i == 0 ? null : areaConf[i - 1],
                        i == areaConf.Length - 1 ? null : areaConf[i]);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// A null right selects the "_last" key; the range text itself comes from
        /// ArenaTools.GetRankRangeFromConf.
        /// </summary>
        private static string GetTournamentRankRangeFromConf(ConfTournamentRankingAward left,
            ConfTournamentRankingAward right)
        {
            var rankStr = ArenaTools.GetRankRangeFromConf(left, right);
            return string.Format(right == null ? Locale.L("ui_tournament_rank_des_show_last", rankStr)
                : Locale.L("ui_tournament_rank_des_show", rankStr));
        }

        private void AddWorldBossDailyAwardRegulation(TempList<ConfWorldBossRankingReward> list)
        {
            AddRegulationInfoTitlePart(Locale.L("ui.worldboss.regulation.daily.awards"));

            for (var i = 0; i < list.Count; i++)
            {
                var curReward = list[i];
                var preReward = i > 0 ? list[i - 1] : null;
                // Each row spans from the previous tier's min_rank, or 0 for the first tier, to
                // its own min_rank, formatted by the local GetRankRangeFromConf.
                var rankRange = GetRankRangeFromConf(null == preReward ? 0 : preReward.min_rank, curReward.min_rank);
                AddRegulationRankAwardPart(string.Format(Locale.L("ui.worldboss.rank", rankRange)), curReward.bonuses);
            }
        }

        private void AddLuhanFlowerRankingAwards(TempList<ConfFortuneLuHanFlowerRankingAward> list)
        {
            AddRegulationInfoTitlePart(Locale.L("ui.fortune.luhan.info.ranking.awards"));

            for (int i = 0; i < list.Count; i++)
            {
                var preReward = i > 0 ? list[i - 1] : null;
                var curReward = list[i];
                // Same span scheme as the world boss table, using max_rank as each tier's bound.
                var pre = preReward != null ? preReward.max_rank : 0;
                var rankRange = GetRankRangeFromConf(pre, curReward.max_rank);
                var info = string.Format(Locale.L("ui.worldboss.rank", rankRange));

                AddRegulationRankAwardPart(info, curReward.bonuses);
            }
        }

        /// <summary>
        /// Ascending min_rank comparator for the arena daily reward sort.
        /// </summary>
        private int SortAreanEveryDayReward(ConfArenaEveryDayReward s1, ConfArenaEveryDayReward s2)
        {
            return s1.min_rank.CompareTo(s2.min_rank);
        }

        /// <summary>
        /// A null or empty key falls back to the default title key; anything else is passed through
        /// Locale.L.
        /// </summary>
        private void RefreshTitle(string titleLocale)
        {
            titleLabel.SetTextEx(string.IsNullOrEmpty(titleLocale) ? Locale.L("ui.regulation.title.default") : Locale.L(titleLocale));
        }

        /// <summary>
        /// Left is the previous tier's bound and right is the current one. Left 0 gives the "max"
        /// format with right; a gap of one gives the single format with right; anything else shows
        /// left+1 to right. For example, (0,3), (3,4) and (4,10) give the max format with 3, a
        /// single rank 4, and the range 5 to 10.
        /// </summary>
        private string GetRankRangeFromConf(int left, int right)
        {
            if (left == 0)
                return Locale.L("ui_tria_arena_rank_range_format_max", right);
            else if (right - left == 1)
                return Locale.L("ui_tria_arena_rank_range_format_single", right);
            else
                return Locale.L("ui_tria_arena_rank_range_format_normal", left + 1, right);
        }

        /// <summary>
        /// Read afresh on every access; a null command makes RefreshRegulationDetails return before
        /// touching any rows.
        /// </summary>
        private CmdRegulation Command { get { return GetCmd<CmdRegulation>(); } }

        /// <summary>
        /// Builds the pools before any row can be requested; the started flag lets OnShow and
        /// OnRefresh call it freely.
        /// </summary>
        protected void Start()
        {
            if (started)
                return;
            started = true;

            btnClose.OnClick(OnBtnClose);

            InitRegulationParts();
        }

        protected override void OnShow()
        {
            // Start runs before the base call, so the pools and the close handler exist whatever
            // the base class does next.
            Start();

            base.OnShow();

            // A short timed delay after showing, then the tutorial gets its chance to react to the
            // panel being shown.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () => {
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelRegulationShow");
            }, true);
        }

        protected override void OnHide()
        {
        }

        protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            // Values above None fade in, values below None fade out, and None plays no animation;
            // both fades last 0.1.
            if (anim > UIViewAnimation.None)
            {
                return FadeAnimation.FadeIn(CacheGameObject, 0.1f, 0f, Curve.Linear);
            }
            else if (anim < UIViewAnimation.None)
            {
                return FadeAnimation.FadeOut(CacheGameObject, 0.1f, 0f, Curve.Linear);
            }
            return null;
        }

        protected override void OnRefresh()
        {
            // Setup runs first, because the rebuild below allocates rows from the pools created in
            // Start.
            Start();

            base.OnRefresh();

            RefreshRegulationDetails();
        }

        private void OnBtnClose()
        {
            Finish(null, false);
        }

        // part of regulation
        private List<UIRegulationPartBase> regulationPartList = new List<UIRegulationPartBase>();

        /// <summary>
        /// 初始化可能用到的part对象池
        /// </summary>
        private void InitRegulationParts()
        {
            // Each template becomes the source object of its pool and is then hidden, so only
            // pooled copies appear as rows.
            if (separatorPartGo != null)
                separatorGoPool = new GameObjectPool(separatorPartGo);
            separatorPartGo.SetActiveEx(false);

            if (infoTitlePartGo != null)
                infoTitleGoPool = new GameObjectPool(infoTitlePartGo);
            infoTitlePartGo.SetActiveEx(false);

            if (infoDetailsPartGo != null)
                infoDetailsGoPool = new GameObjectPool(infoDetailsPartGo);
            infoDetailsPartGo.SetActiveEx(false);

            if (infoDetailsCenterPartGo != null)
                infoDetailsCenterGoPool = new GameObjectPool(infoDetailsCenterPartGo);
            infoDetailsCenterPartGo.SetActiveEx(false);

            if (awardIconsPartGo != null)
                awardIconsGoPool = new GameObjectPool(awardIconsPartGo);
            awardIconsPartGo.SetActiveEx(false);

            if (rankAwardPartGo != null)
                rankAwardGoPool = new GameObjectPool(rankAwardPartGo);
            rankAwardPartGo.SetActiveEx(false);

            if (rankTitlePartGo != null)
                rankTitleGoPool = new GameObjectPool(rankTitlePartGo);
            rankTitlePartGo.SetActiveEx(false);
        }

        /// <summary>
        /// 清除已生成的Part
        /// </summary>
        private void ResetRegulationPartList()
        {
            // Walks the list backwards, returns each row to the pool matching its PartType, and
            // nulls the slot before the list is cleared. A row with an unlisted PartType is
            // dropped from the list without being returned to any pool.
            var count = regulationPartList.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                if (regulationPartList[i] == null)
                    continue;
                switch (regulationPartList[i].PartType)
                {
                    case RegulationPartType.SEPARATOR:
                        separatorGoPool.Dealloc((regulationPartList[i] as UIRegulationSeparatorPart).gameObject);
                        break;
                    case RegulationPartType.INFOTITLE:
                        infoTitleGoPool.Dealloc((regulationPartList[i] as UIRegulationInfoTitlePart).gameObject);
                        break;
                    case RegulationPartType.INFODETAILS:
                        infoDetailsGoPool.Dealloc((regulationPartList[i] as UIRegulationInfoDetailsPart).gameObject);
                        break;
                    case RegulationPartType.INFODETAILSCENTER:
                        infoDetailsCenterGoPool.Dealloc((regulationPartList[i] as UIRegulationInfoDetailsCenterPart).gameObject);
                        break;
                    case RegulationPartType.AWARDICONS:
                        awardIconsGoPool.Dealloc((regulationPartList[i] as UIRegulationAwardIconsPart).gameObject);
                        break;
                    case RegulationPartType.RANKAWARD:
                        rankAwardGoPool.Dealloc((regulationPartList[i] as UIRegulationRankAwardPart).gameObject);
                        break;
                    case RegulationPartType.RANKTITLE:
                        rankTitleGoPool.Dealloc((regulationPartList[i] as UIRegulationRankTitlePart).gameObject);
                        break;
                    default:
                        break;
                }
                regulationPartList[i] = null;
            }
            regulationPartList.Clear();
        }

        /// <summary>
        /// 创建并添加 分割 条目
        /// </summary>
        private void AddRegulationSeparatorPart()
        {
            // Allocates a separator row and appends it after the current last row; it is visible
            // only after layout runs.
            if (root == null)
                return;

            var go = separatorGoPool.Alloc();
            if (go == null)
                return;

            var comp = go.GetComponentEx<UIRegulationSeparatorPart>(ErrorBehaviour.LogError);
            if (comp == null)
                return;

            regulationPartList.Add(comp);

            OUTools.AddChild(root.gameObject, go);
            go.SetActive(true);
        }

        /// <summary>
        /// 刷新一组 标题+单行内容 条目
        /// </summary>
        private void AddRegulationInfoGroupPart(string infoLocalePrefix)
        {
            // The index is counted before the empty check, so an empty entry still takes its slot.
            // Odd positions are titles and even positions are details; for example, [T1, D1, "",
            // D2] adds a title, a detail and then a detail.
            using (var infos = Locale.LArray(infoLocalePrefix))
            {
                if (infos == null)
                    return;

                var index = 0;
                foreach (string info in infos)
                {
                    index++;
                    if (string.IsNullOrEmpty(info))
                        continue;

                    if (index % 2 == 0)
                        AddRegulationInfoDetailsPart(info);
                    else
                        AddRegulationInfoTitlePart(info);
                }
            }
        }

        /// <summary>
        /// 刷新 标题 条目
        /// </summary>
        private void AddRegulationInfoTitlePart(string title)
        {
            // A null title adds nothing, but an empty string still adds an empty title row.
            if (root == null || title == null)
                return;

            var go = infoTitleGoPool.Alloc();
            if (go == null)
                return;

            var comp = go.GetComponentEx<UIRegulationInfoTitlePart>(ErrorBehaviour.LogError);
            if (comp == null)
                return;

            // The row is filled before it joins the list and is parented under root, then
            // activated last.
            comp.OnRefresh(title);

            regulationPartList.Add(comp);

            OUTools.AddChild(root.gameObject, go);
            go.SetActive(true);
        }

        /// <summary>
        /// 刷新 常规说明 条目
        /// </summary>
        private void AddRegulationInfoDetailsPart(string detail)
        {
            if (root == null || detail == null)
                return;

            var go = infoDetailsGoPool.Alloc();
            if (go == null)
                return;

            var comp = go.GetComponentEx<UIRegulationInfoDetailsPart>(ErrorBehaviour.LogError);
            if (comp == null)
                return;

            comp.OnRefresh(detail);

            regulationPartList.Add(comp);

            OUTools.AddChild(root.gameObject, go);
            go.SetActive(true);
        }

        /// <summary>
        /// 刷新 居中显示的常规说明 条目
        /// </summary>
        private void AddRegulationInfoDetailsCenterPart(string detail)
        {
            // Unlike the title and details rows, a null detail is passed on to the component
            // unchecked.
            if (root == null)
                return;

            var go = infoDetailsCenterGoPool.Alloc();
            if (go == null)
                return;

            var comp = go.GetComponentEx<UIRegulationInfoDetailsCenterPart>(ErrorBehaviour.LogError);
            if (comp == null)
                return;

            comp.OnRefresh(detail);

            regulationPartList.Add(comp);

            OUTools.AddChild(root.gameObject, go);
            go.SetActive(true);
        }

        /// <summary>
        /// 刷新 物品图标展示 条目
        /// </summary>
        private void AddRegulationAwardIconsPart(ConfBonus[] bonuses, string titleStr = "")
        {
            // Null bonuses add nothing; titleStr defaults to empty for icon rows without a
            // caption.
            if (root == null || bonuses == null)
                return;

            var go = awardIconsGoPool.Alloc();
            if (go == null)
                return;

            var comp = go.GetComponentEx<UIRegulationAwardIconsPart>(ErrorBehaviour.LogError);
            if (comp == null)
                return;

            comp.OnRefresh(bonuses, titleStr);

            regulationPartList.Add(comp);

            OUTools.AddChild(root.gameObject, go);
            go.SetActive(true);
        }

        /// <summary>
        /// 刷新 名次范围对应奖励列表 条目
        /// </summary>
        private void AddRegulationRankAwardPart(string rankRange, ConfBonus[] bonuses)
        {
            // The range text and bonuses are handed to the component as given, including null.
            if (root == null)
                return;

            var go = rankAwardGoPool.Alloc();
            if (go == null)
                return;

            var comp = go.GetComponentEx<UIRegulationRankAwardPart>(ErrorBehaviour.LogError);
            if (comp == null)
                return;

            comp.OnRefresh(rankRange, bonuses);

            regulationPartList.Add(comp);

            OUTools.AddChild(root.gameObject, go);
            go.SetActive(true);
        }

        /// <summary>
        /// 刷新 奖励层级名称 条目
        /// </summary>
        private void AddRegulationRankTitlePart(string titleLocalePrefix)
        {
            // The argument is a locale key prefix, not display text; the component resolves it.
            if (root == null)
                return;

            var go = rankTitleGoPool.Alloc();
            if (go == null)
                return;

            var comp = go.GetComponentEx<UIRegulationRankTitlePart>(ErrorBehaviour.LogError);
            if (comp == null)
                return;

            comp.OnRefresh(titleLocalePrefix);

            regulationPartList.Add(comp);

            OUTools.AddChild(root.gameObject, go);
            go.SetActive(true);
        }

        /// <summary>
        /// 回到最顶端
        /// </summary>
        public void ScrollToTop()
        {
            // Resets the scroll view's position; called after every rebuild and before any
            // scrollVec offset is applied.
            if (scrollView != null)
                scrollView.ResetPosition();
        }

        /// <summary>
        /// 跳到制定位置
        /// </summary>
        public void ScrollToSpecial(Vector3 vec)
        {
            // The move amount is the view's current local y, with x and z left out, plus vec.
            if (scrollView != null)
            {
                var temp = new Vector3(0f, scrollView.transform.localPosition.y, 0f);
                scrollView.MoveRelative(temp + vec);
            }
        }

        /// <summary>
        /// 重新计算布局
        /// </summary>
        private void RefreshRegulationLayout()
        {
            // Each row that has an IDynamicLayout is placed at the running offset, and the offset
            // then moves down by that row's height. For example, heights 40 and 100 give offsets 0
            // and -40, leaving the running offset at -140. Rows without the interface are skipped
            // and take no space.
            var offset = 0f;

            const int dir = -1;
            var count = regulationPartList.Count;
            for (int i = 0; i < count; ++i)
            {
                var part = regulationPartList[i].GetComponent(typeof(IDynamicLayout)) as IDynamicLayout;
                if (part == null)
                    continue;

                part.SetVerticalOffset(offset);
                offset += dir * part.GetHeight();
            }
        }
    };
}
