/*
 * Shows a list of one-time rewards for one of five modes (arena, top arena, tower, endless
 * challenge and faction routine dungeon chapters), under a title that reports the player's best
 * record in that mode. OnInit reads the config lists once and sorts some of them. OnShow takes the
 * mode from the command, fills the list, scrolls to the next reward and subscribes to the
 * managers' award events; OnHide unsubscribes them. Each event refreshes only when it belongs to
 * the current mode, and it keeps the scroll position. A static table maps sprite names to
 * background colours for the list items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIOneTimeReward : GUIWindow
    {
        /// <summary>
        /// Command that opens this window in a given mode. The field defaults to Arena, but both
        /// constructors overwrite it with the argument.
        /// </summary>
        public class CmdOneTimeReward : CmdBase
        {
            private EOneTimeRewardShowType curShowType = EOneTimeRewardShowType.Arena;
            public EOneTimeRewardShowType CurShowType { get { return curShowType; } }

            public CmdOneTimeReward(EOneTimeRewardShowType type)
                : base(CmdID.CmdOneTimeRewardMain)
            {
                this.curShowType = type;
            }

            // 此方式用于特殊测试，没任何业务逻辑
            public CmdOneTimeReward(CmdID cmdID, EOneTimeRewardShowType type)
                : base(cmdID)
            {
                this.curShowType = type;
            }
        }

        /// <summary>
        /// Currency-bar command for this window, using the default currency layout.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency()
                : base(CmdID.CmdOneTimeRewardCommonCurrency)
            {
                info = GUICommonCurrency.LayoutDefault;
            }
        }

        public UILabel title = null;
        public UIList itemList = null;

        #region Cache data

        private EOneTimeRewardShowType curShowType = EOneTimeRewardShowType.None;
        private ListProvider cachedListProvider = null;
        private List<ConfArenaHighRankingReward> arenaConfList = null;
        private List<ConfTowerHighPointReward> towerConfList = null;
        private List<ConfEndlessChallengeStarAward> endlessChallengeList = null;
        private List<ConfFactionRoutineDungeonChapter> frdChapterList = null;
        private List<ConfTopArenaRankingReward> topArenaConfList = null;
        #endregion // Cache data

        /// <summary>
        /// 存SpriteName对应颜色的定制
        /// </summary>
        static Dictionary<string, string> dicSpriteNameToColor = new Dictionary<string, string>();
        /// <summary>
        /// Builds the sprite-name-to-colour table before the class is first used. Null rows are
        /// skipped, and when a sprite name repeats, the first row read wins.
        /// </summary>
        static GUIOneTimeReward()
        {
            ObjectDictionary<int, ConfOneTimeColor> dic = Config.ReadFullDict<ConfOneTimeColor>();
            foreach (ConfOneTimeColor colorConf in dic.Values)
            {
                if (colorConf != null && !dicSpriteNameToColor.ContainsKey(colorConf.sprite_name))
                    dicSpriteNameToColor.Add(colorConf.sprite_name, colorConf.color);
            }
        }
        /// <summary>
        /// Returns white when the name is empty or has no entry in the table; a mapped name is
        /// parsed as an HTML colour string.
        /// </summary>
        public static Color GetItemBgColor(string spriteName)
        {
            Color resultColor = Color.white;

            if (!string.IsNullOrEmpty(spriteName) && dicSpriteNameToColor.ContainsKey(spriteName))
                ColorUtility.TryParseHtmlString(dicSpriteNameToColor[spriteName], out resultColor);

            return resultColor;
        }

        protected override void OnInit()
        {
            base.OnInit();
            InitData();
        }

        protected override void OnShow()
        {
            base.OnShow();

            // Without a command of this type, the mode from the previous show is kept. On a first
            // show that is None, which leads to the error branches of UpdateList and UpdateTitle.
            var cmd = GetCmd<CmdOneTimeReward>();
            if (cmd != null)
            {
                curShowType = cmd.CurShowType;
            }

            // Passing true resets the scroll position and jumps toward the next reward to claim.
            UpdateAll(true);

            AddOrRemoveEvent(true);
        }

        protected override void OnHide()
        {
            // Removes the same handlers that OnShow added, so a hidden window no longer refreshes
            // on award events.
            AddOrRemoveEvent(false);
        }

        /// <summary>
        /// Each event handler acts only in its own mode and passes false, so the list redraws item
        /// states without moving the view.
        /// </summary>
        private void OnArenaHighRankAwardGotListChanged()
        {
            if (curShowType == EOneTimeRewardShowType.Arena)
            {
                UpdateAll(false);
            }
        }

        private void OnTopArenaRankAwardGotListChanged()
        {
            if (curShowType == EOneTimeRewardShowType.TopArena)
            {
                UpdateAll(false);
            }
        }

        private void OnTowerHighPointAwardGotListChanged()
        {
            if (curShowType == EOneTimeRewardShowType.Tower)
            {
                UpdateAll(false);
            }
        }

        private void OnEndlessChallengeAwardGotListChanged()
        {
            if (curShowType == EOneTimeRewardShowType.EndlessChallenge)
            {
                UpdateAll(false);
            } 
        }

        private void OnAcquiredFirstTimeClearReward(object sender, FactionRoutineDungeonAcquiredRewardEventArgs e)
        {
            if (curShowType == EOneTimeRewardShowType.FactionRoutineDungeon) 
            {
                // The event's bonuses are copied into a new list for the get-item dialog. The list
                // is refreshed even when the event carries no bonuses.
                if (null != e && null != e.Bonuses)
                {
                    List<ConfBonus> bonusListTemp = new List<ConfBonus>();
                    bonusListTemp.AddRange(e.Bonuses);
                    DialogCreator.ShowGetItemDialog(bonusListTemp);
                }

                UpdateAll(false);
            }
        }

        /// <summary>
        /// All five manager events are subscribed whatever the mode; the handlers do the filtering.
        /// </summary>
        private void AddOrRemoveEvent(bool value)
        {
            if (value)
            {
                TopArenaMan.Instance.OnTopArenaRankAwardGotListChanged += OnTopArenaRankAwardGotListChanged;
                TrialMan.Instance.OnArenaHighRankAwardGotListChanged += OnArenaHighRankAwardGotListChanged;
                TrialMan.Instance.OnTowerHighPointAwardGotListChanged += OnTowerHighPointAwardGotListChanged;
                EndlessChallengeMan.Instance.ActStarAward += OnEndlessChallengeAwardGotListChanged;
                FactionRoutineDungeonMan.Instance.AcquiredFirstTimeClearReward += OnAcquiredFirstTimeClearReward;
            }
            else
            {
                TopArenaMan.Instance.OnTopArenaRankAwardGotListChanged -= OnTopArenaRankAwardGotListChanged;
                TrialMan.Instance.OnArenaHighRankAwardGotListChanged -= OnArenaHighRankAwardGotListChanged;
                TrialMan.Instance.OnTowerHighPointAwardGotListChanged -= OnTowerHighPointAwardGotListChanged;
                EndlessChallengeMan.Instance.ActStarAward -= OnEndlessChallengeAwardGotListChanged;
                FactionRoutineDungeonMan.Instance.AcquiredFirstTimeClearReward -= OnAcquiredFirstTimeClearReward;
            }
        }

        private void UpdateAll(bool resetList)
        {
            // The list and the title both read the same curShowType, so both follow the mode set
            // in OnShow.
            UpdateList(resetList);
            UpdateTitle();
        }

        private void UpdateList(bool resetList)
        {
            if (curShowType == EOneTimeRewardShowType.Arena)
            {
                UpdataArenaData(resetList);
            }
            else if (curShowType == EOneTimeRewardShowType.TopArena)
            {
                UpdataTopArenaData(resetList);
            }
            else if (curShowType == EOneTimeRewardShowType.Tower)
            {
                UpdateTowerData(resetList);
            }
            else if (EOneTimeRewardShowType.EndlessChallenge == curShowType)
            {
                UpdateEndlessData(resetList);
            }
            else if (curShowType == EOneTimeRewardShowType.FactionRoutineDungeon)
            {
                UpdateFrdData(resetList);
            }
            else
            {
                // An unknown mode empties the list by binding null and logs a crash report.
                itemList.SetData(null);
                LogMan.Crash("unexpect type {0}", curShowType);
            }
        }

        #region Update Title

        /// <summary>
        /// 竞技场为0表示未开启，不作显示
        /// </summary>
        public static bool NeedFakeRank(int rank)
        {
            // Also used by the list items, so the title and the rows treat rank 0 the same way.
            return rank == 0;
        }

        private void UpdateTitle()
        {
            if (curShowType == EOneTimeRewardShowType.Arena)
            {
                // A zero rank is shown in the title as TrialArenaModule.FirstFakeRank instead of
                // 0.
                int displayHighHistoryRankNumber = TrialMan.Instance.CurHistoryHighRank;
                if (NeedFakeRank(displayHighHistoryRankNumber))
                {
                    displayHighHistoryRankNumber = TrialArenaModule.FirstFakeRank;
                }

                title.SetTextEx(Locale.L("ui_one_time_reward_arena_title", displayHighHistoryRankNumber));
            }
            else if (curShowType == EOneTimeRewardShowType.TopArena)
            {
                // A historical rank with no row in the military rank config (so no displayable rank)
                // gets the title variant with no rank in it.
                if (TopArenaMan.Instance.HistoryHighestDisplayMltryRankDesc == null)
                {
                    title.SetTextEx(Locale.L("ui_one_time_reward_top_arena_title_no_rank"));
                }
                else
                {
                    title.SetTextEx(Locale.L("ui_one_time_reward_top_arena_title", TopArenaMan.Instance.HistoryHighestDisplayMltryRankDesc));
                }
            }
            else if (curShowType == EOneTimeRewardShowType.Tower)
            {
                title.SetTextEx(Locale.L("ui_one_time_reward_tower_title", TrialMan.Instance.TowerPointMaxHistoricalRecord));
            }
            else if (EOneTimeRewardShowType.EndlessChallenge == curShowType)
            {
                title.SetTextEx(Locale.L("ui.endlesschallenge.history.highest.star", EndlessChallengeMan.Instance.HistoryHighestStarCount.ToString()));
            }
            else if (EOneTimeRewardShowType.FactionRoutineDungeon == curShowType)
            {
                // A null or empty name goes to the title unformatted; any other name is wrapped in
                // the most-advanced-chapter format string.
                string advancedChapterName = FactionRoutineDungeonMan.Instance.MostAdvancedChapterName;
                if (!string.IsNullOrEmpty(advancedChapterName))
                    advancedChapterName = string.Format(FactionRoutineDungeonStrings.MostAdvancedChapterInRewards, advancedChapterName);
                title.SetTextEx(advancedChapterName);
            }
            else
            {
                title.SetTextEx("error");
                LogMan.Crash("unexpect type {0}", curShowType);
            }
        }

        #endregion //Update Title

        #region Update List

        /// <summary>
        /// The five Update...Data methods share one pattern. When resetting, they reset the
        /// position, point the one cached ListProvider at this mode's list and bind it. Only on a
        /// reset do they scroll to the next reward, so event refreshes leave the view where it was.
        /// </summary>
        private void UpdataArenaData(bool resetList)
        {
            if (resetList)
            {
                itemList.ResetPosition();
            }

            // The same provider serves every mode; Set swaps the list it exposes before it is
            // bound again.
            cachedListProvider.Set(arenaConfList);
            itemList.SetData(cachedListProvider);

            if (resetList)
            {
                int index = FindNextShowArenaHighRankArardItemIndex();
                itemList.ScrollToIndex(index);
            }
        }

        private void UpdataTopArenaData(bool resetList)
        {
            if (resetList)
            {
                itemList.ResetPosition();
            }

            cachedListProvider.Set(topArenaConfList);
            itemList.SetData(cachedListProvider);

            if (resetList)
            {
                int index = FindNextShowTopArenaRankArardItemIndex();
                itemList.ScrollToIndex(index);
            }
        }

        private void UpdateTowerData(bool resetList)
        {
            if (resetList)
            {
                itemList.ResetPosition();
            }

            cachedListProvider.Set(towerConfList);
            itemList.SetData(cachedListProvider);

            if (resetList)
            {
                int index = FindNextShowTowerHighPointAwardItemIndex();
                itemList.ScrollToIndex(index);
            }
        }

        private void UpdateEndlessData(bool resetList)
        {
            if (resetList)
            {
                itemList.ResetPosition();
            }

            cachedListProvider.Set(endlessChallengeList);
            itemList.SetData(cachedListProvider);

            if (resetList)
            {
                int index = FindNextEndlessItemIndex();
                itemList.ScrollToIndex(index);
            }
        }

        private void UpdateFrdData(bool resetList)
        {
            if (resetList)
            {
                itemList.ResetPosition();
            }

            cachedListProvider.Set(frdChapterList);
            itemList.SetData(cachedListProvider);

            if (resetList)
            {
                int index = FindNextShowFrdAwardItemIndex();
                itemList.ScrollToIndex(index);
            }
        }

        /// <summary>
        /// Returns the index one before the first unclaimed entry in the sorted list. If entries 0
        /// and 1 are claimed and 2 is not, it returns 1; with nothing claimed it returns -1, and
        /// with everything claimed it returns Count - 1. The arena, top-arena, tower and endless
        /// finders all follow this rule, each with its own claimed check.
        /// </summary>
        private int FindNextShowArenaHighRankArardItemIndex()
        {
            if (arenaConfList == null)
            {
                return 0;
            }

            for (int i = 0; i < arenaConfList.Count; i++)
            {
                if (!TrialMan.Instance.CheckArenaHighRankAwardHasGot(arenaConfList[i].id))
                {
                    return i - 1;
                }
            }

            return arenaConfList.Count - 1;
        }

        private int FindNextShowTopArenaRankArardItemIndex()
        {
            if (topArenaConfList == null)
            {
                return 0;
            }

            for (int i = 0; i < topArenaConfList.Count; i++)
            {
                if (!TopArenaMan.Instance.CheckTopArenaRankAwardHasGot(topArenaConfList[i].id))
                {
                    return i - 1;
                }
            }

            return topArenaConfList.Count - 1;
        }

        /// <summary>
        /// For the tower, an entry counts as claimed when TrialMan reports its mission finish
        /// state.
        /// </summary>
        private int FindNextShowTowerHighPointAwardItemIndex()
        {
            if (towerConfList == null)
            {
                return 0;
            }

            for (int i = 0; i < towerConfList.Count; i++)
            {
                if (!TrialMan.Instance.GetTowerPointMissionFinishState(towerConfList[i].id))
                {
                    return i - 1;
                }
            }

            return towerConfList.Count - 1;
        }

        private int FindNextEndlessItemIndex()
        {
            if (endlessChallengeList == null)
            {
                return 0;
            }

            for (int i = 0; i < endlessChallengeList.Count; i++)
            {
                if (!EndlessChallengeMan.Instance.CheckStarAwardGot(endlessChallengeList[i].id))
                {
                    return i - 1;
                }
            }

            return endlessChallengeList.Count - 1;
        }

        /// <summary>
        /// Chapter rewards take their index straight from the manager, without the one-before rule.
        /// </summary>
        private int FindNextShowFrdAwardItemIndex()
        {
            return FactionRoutineDungeonMan.Instance.NextChapterRewardIndex;
        }

        #endregion //Update List

        /// <summary>
        /// Called only from OnInit, so the lists stay as read for the life of this window object.
        /// </summary>
        private void InitData()
        {
            cachedListProvider = new ListProvider();

            arenaConfList = Config.ReadFullDict<ConfArenaHighRankingReward>().Values.ToList();
            arenaConfList.Sort(SortArenaHighRankingRewardConf);

            towerConfList = Config.ReadFullDict<ConfTowerHighPointReward>().Values.ToList();
            towerConfList.Sort(SortTowerHighPointRewardConf);

            endlessChallengeList = Config.ReadFullDict<ConfEndlessChallengeStarAward>().Values.ToList();
            endlessChallengeList.Sort(SortEndlessRewardConf);

            // The chapter and top-arena lists keep the order of the config dictionary's Values;
            // only the other three are sorted.
            frdChapterList = Config.ReadFullDict<ConfFactionRoutineDungeonChapter>().Values.ToList();

            topArenaConfList = Config.ReadFullDict<ConfTopArenaRankingReward>().Values.ToList();
        }

        /// <summary>
        /// Sorts by min_rank, largest first: rows with 1000, 100 and 500 become 1000, 500, 100, so
        /// the smallest rank number comes last.
        /// </summary>
        private int SortArenaHighRankingRewardConf(ConfArenaHighRankingReward c1, ConfArenaHighRankingReward c2)
        {
            return c2.min_rank.CompareTo(c1.min_rank);
        }

        /// <summary>
        /// Sorts by requirePoints, smallest first: 300, 100 and 200 become 100, 200, 300.
        /// </summary>
        private int SortTowerHighPointRewardConf(ConfTowerHighPointReward c1, ConfTowerHighPointReward c2)
        {
            return c1.requirePoints.CompareTo(c2.requirePoints);
        }

        /// <summary>
        /// Sorts by config id, smallest first.
        /// </summary>
        private int SortEndlessRewardConf(ConfEndlessChallengeStarAward c1, ConfEndlessChallengeStarAward c2)
        {
            return c1.id.CompareTo(c2.id);
        }
    }
}
