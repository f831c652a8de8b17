/*
 * Runs the regular arena main window. OnInit caches the arena module and trial data, and every
 * later hook uses them, so OnInit must run first. OnShow attaches enemy-data, history and
 * high-rank-award handlers and asks for enemy data if needed, and OnHide removes the same three.
 * When enemy data arrives, the handler redraws the enemy list, the player's own entry, the award
 * prompt and the daily-reward panel. Button hooks send module requests or open the shop, reward,
 * ranking and rules pages.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class NormalArenaMainStrategy : ArenaMainStrategy
    {
        private TrialArenaModule cachedModule;
        private DataTrialRun cachedData;

        /// <summary>
        /// Number of daily reward slots that SetEveryDayAwards fills; each config bonus array and
        /// win.awards must hold at least this many entries.
        /// </summary>
        private const int AwardCount = 2;

        public NormalArenaMainStrategy(GUIArenaMain window) : base(window) { }

        public override List<DataArenaEnemyItem> GetEnemyItemDatas()
        {
            return cachedModule.CurShowItemList;
        }
        public override void OnInit()
        {
            cachedModule = Bean<TrialMan>.Instance.Arena as TrialArenaModule;
            cachedData = Singleton<DataRun>.Instance.trials;
        }
        public override void OnShow()
        {
            cachedModule.onEnemyDatasRes += RefreshUIOnEnemiesDatasResAfterRankChanged;
            cachedModule.OnHistoryGot += OnHistoryGot;
            Bean<TrialMan>.Instance.OnArenaHighRankAwardGotListChanged += UpdatePromptShow;
            // The handlers are attached before the request, so a response cannot arrive before its
            // handler is in place.
            cachedModule.CommitRequestEnemyDatasIfNeed();
            win.arenaBtnRoot.SetActiveEx(true);
            win.topTournamentBtnRoot.SetActiveEx(false);
        }
        public override void OnRefresh()
        {
            win.LoadSelfModel();
        }
        public override void OnHide()
        {
            cachedModule.onEnemyDatasRes -= RefreshUIOnEnemiesDatasResAfterRankChanged;
            cachedModule.OnHistoryGot -= OnHistoryGot;
            Bean<TrialMan>.Instance.OnArenaHighRankAwardGotListChanged -= UpdatePromptShow;
        }

        /// <summary>
        /// Runs when enemy data arrives. The pending history-reward dialog is shown at most once,
        /// because the flag is cleared right after. The tutorial check is deferred by 0.1 through
        /// TimeMan and falls back to the generic waiting step only when the arena trigger did not
        /// fire.
        /// </summary>
        private void RefreshUIOnEnemiesDatasResAfterRankChanged()
        {
            if (Singleton<DataRun>.Instance.trials.showHistoryReward)
            {
                if (Singleton<DataRun>.Instance.trials.historyReward != null && Singleton<DataRun>.Instance.trials.historyReward.Count > 0)
                    ItemTool.ShowGetItemDialog(Singleton<DataRun>.Instance.trials.historyReward);
            }
            Singleton<DataRun>.Instance.trials.showHistoryReward = false;
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_ARENA))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageAreaMainShow");
            });

            cachedModule.MarkRankDownPromptChecked();
            UpdatePromptShow();

            // The enemy data is rotated before the list is redrawn; then the self entry and the
            // daily rewards follow, and both read cachedData's rank.
            cachedModule.ChangeEnemyData();
            win.UpdateEnemiesItems();
            UpdateSelfUIItem();
            SetEveryDayAwards();
        }

        protected override void OnClickHistory()
        {
            cachedModule.CommitRequestArenaHistoryRecords();
        }
        protected override void OnClickRegulation()
        {
            Bean<UIMan>.Instance.NavigateShow(new CmdRegulationSpecial()
            {
                regulationType = RegulationType.REGULATION_TYPE_ARENA,
                titleLocale = "ui.regulation.title.arena",
                scrollVec = new Vector3(0, 430, 0),
            });
        }

        protected override void OnClickRankList()
        {
            TopRankingListTool.GoRankingListArena();
        }

        private void UpdateSelfUIItem()
        {
            cachedData.UpdateCurUserData(BattlePositionType.Attack);
            if (win.self != null)
            {
                // On a first arena visit the real rank is replaced by a fake one: the last shown
                // enemy's rank plus one, so a last rank of 500 gives 501, or 0 when no enemies are
                // shown. The one-time reward button is hidden in that case.
                bool fakeRank = cachedData.NeedFakeRankWhenFirstPlayArena();
                SetRankRewardButtonVisible(!fakeRank);
                if (fakeRank)
                {
                    int refreshMax = 0;
                    if (cachedModule.CurShowItemList != null && cachedModule.CurShowItemList.Count > 0)
                        refreshMax = cachedModule.CurShowItemList[cachedModule.CurShowItemList.Count - 1].rank + 1;
                    TrialArenaModule.FirstFakeRank = refreshMax;
                    cachedData.FakeRank(TrialArenaModule.FirstFakeRank);
                }
                win.self.UpdateUI(cachedData.CurUserData);
            }
        }
        private void SetRankRewardButtonVisible(bool isVisible)
        {
            win.oneTimeRewardButton.SetActiveEx(isVisible);
        }

        private void SetEveryDayAwardsLabel()
        {
            // Walks the daily-reward tiers, keeping the last entry met whose min_rank is at or
            // below CurRank, the first entry met above it, and the highest min_rank overall. When
            // entries are enumerated in ascending min_rank, these are the current and next tier.
            var configMin = Config.ReadFullDict<ConfArenaEveryDayReward>().Values.GetEnumerator();

            var configMinValue = null as ConfArenaEveryDayReward;
            var configMaxValue = null as ConfArenaEveryDayReward;

            int maxRankLimit = 0;

            while (configMin.MoveNext())
            {
                var temp = configMin.Current;
                if (temp == null)
                {
                    continue;
                }
                if (cachedData.CurRank >= temp.min_rank)
                {
                    configMinValue = temp;
                }
                else if (configMaxValue == null)
                {
                    configMaxValue = temp;
                }

                if (temp.min_rank > maxRankLimit)
                    maxRankLimit = temp.min_rank;
            }
            // With no tier above the current rank, the label names the highest tier's min_rank
            // instead of a range; with the rank below every tier, the label is left as it was.
            if (configMaxValue == null)//到最大排名了
            {
                win.awardsHint.SetTextEx(Locale.L("ui.arena.regulation.last", maxRankLimit.ToString()));
                return;
            }
            else if (configMinValue == null)
            {
                return;
            }
            // Example: CurRank 6 with tiers 1, 4 and 11 gives the range 4 to 10.
            var str = ArenaTools.GetRankRangeFromConf(configMinValue, configMaxValue);
            win.awardsHint.SetTextEx(string.Format(Locale.L("ui_trial_arena_rank_des_show", str)));
        }

        private void SetEveryDayAwards()
        {
            SetEveryDayAwardsLabel();
            var rank = cachedData.CurRank;
            // Rewards come from the tier with the largest min_rank at or below the rank,
            // independent of enumeration order.
            var config = ArenaTools.GetFitRankEveryConfig(rank);
            if (config != null && config.every_day_bonuses != null)
            {
                for (var i = 0; i < AwardCount; ++i)
                {
                    win.awards[i].SetActiveEx(config.every_day_bonuses[i] != null);
                    if (config.every_day_bonuses[i] != null)
                    {
                        win.awards[i].ShowEx(config.every_day_bonuses[i]);
                    }
                }
            }
            else
            {
                // Without a matching tier or bonus list, the whole daily-reward root is hidden.
                win.everydayAward.SetActiveEx(false);
            }
        }

        private void UpdatePromptShow()
        {
            // The high-rank award prompt stays visible while the trial manager reports at least
            // one pending prompt.
            win.highRankArwardPrompt.SetActiveEx(Bean<TrialMan>.Instance.GetArenaPromptCount() > 0);
        }

        protected override void DoSubOnClick(EButtonType type)
        {
            switch (type)
            {
                case EButtonType.ArenaShop:
                    ShopTool.OpenShop(ConfShopConst.ShopType.SHOP_TYPE_ARENA, 0);
                    break;
                case EButtonType.OneTimeReward:
                    Bean<UIMan>.Instance.NavigateShow(new GUIOneTimeReward.CmdOneTimeReward(EOneTimeRewardShowType.Arena));
                    break;
            }
        }

        protected override void DoRefreshEnemies()
        {
            // A server request is sent when the module needs one, and its response goes to the
            // enemy-data handler above. Otherwise enemies are rotated locally, and the list is
            // redrawn only if ChangeEnemyData reports a change.
            if (cachedModule.NeedRequestEnemyDatas()) cachedModule.CommitRequestEnemyDatasIfNeed();
            else
            {
                var changed = cachedModule.ChangeEnemyData();
                if (changed)
                {
                    win.UpdateEnemiesItems();
                }
            }
        }

        private void OnHistoryGot()
        {
            if (cachedData.fightHistoryList.Count == 0)
            {
                UIUtils.ShowSystemNormalMessage(Locale.L("ui_arena_no_history"));
            }
            else Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdArenaHistory));
        }
    }
}
