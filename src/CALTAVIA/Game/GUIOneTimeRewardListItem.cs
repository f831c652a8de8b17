/*
 * A row in the one-time reward list. From one config row it shows the requirement label, the
 * reward icons, the colours and one of three states: claimed, claimable or not yet reached.
 * OnItemDataUpdated picks the mode from the row's runtime type and records confId and curShowType.
 * The get button later uses both to send the claim to the matching manager.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIOneTimeRewardListItem : UIListItem
    {
        /// <summary>
        /// Switched to the status named after the reward count, such as "3" for three rewards.
        /// </summary>
        public UITransformStatus showStatus = null;

        public UILabel rewardTag = null;

        public UIUnifiedIcon[] icons = null;

        /// <summary>
        /// highlights.Length == icons.Length
        /// </summary>
        public GameObject[] highlights = null;

        public UISprite bg = null;
        public UISprite title = null;

        public Collider getButton = null;

        public GameObject passedGameObject = null;

        public GameObject cannotGetRewardShow = null;

        /// <summary>
        /// None means the row holds no valid data; a click then sends nothing because no branch in
        /// OnClickGetButton matches.
        /// </summary>
        private EOneTimeRewardShowType curShowType = EOneTimeRewardShowType.None;
        private int confId = 0;

        protected override void OnStart()
        {
            base.OnStart();

            // Registered once. The handler reads confId and curShowType at click time, so it
            // follows whatever row the item shows now.
            getButton.OnClick(OnClickGetButton);
        }

        private void OnClickGetButton()
        {
            if (curShowType == EOneTimeRewardShowType.Arena)
            {
                // 竞技场
                TrialMan.Instance.RequestArenaHighRankAward(confId);
            }
            else if (curShowType == EOneTimeRewardShowType.Tower)
            {
                // 闯塔
                TrialMan.Instance.RequestTowerPointMissionAward(confId);
            }
            else if (EOneTimeRewardShowType.EndlessChallenge == curShowType)
            {
                // 无尽挑战
                EndlessChallengeMan.Instance.CommitStarAwardsRequest(confId);
            }
            else if (EOneTimeRewardShowType.FactionRoutineDungeon == curShowType)
            {
                FactionRoutineDungeonMan.Instance.AcquireFirstTimeClearReward(confId);
            }
            else if (EOneTimeRewardShowType.TopArena == curShowType)
            {
                TopArenaMan.Instance.CommitTopRankReward(confId);
            }
        }

        /// <summary>
        /// Items are reused as the list scrolls, so each branch overwrites the mode and id left by
        /// the previous row.
        /// </summary>
        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);

            if (d == null)
            {
                curShowType = EOneTimeRewardShowType.None;
            }
            else if(d is ConfArenaHighRankingReward)
            {
                UpdateArenaShow(d as ConfArenaHighRankingReward);
            }
            else if(d is ConfTowerHighPointReward)
            {
                UpdateTowerShow(d as ConfTowerHighPointReward);
            }
            else if (d is ConfEndlessChallengeStarAward)
            {
                UpdateEndlessChallengeShow(d as ConfEndlessChallengeStarAward);
            }
            else if (d is ConfFactionRoutineDungeonChapter)
            {
                UpdateFactionRoutineDungeonShow(d as ConfFactionRoutineDungeonChapter);
            }
            else if (d is ConfTopArenaRankingReward)
            {
                UpdateTopArena(d as ConfTopArenaRankingReward);
            }
            else
            {
                curShowType = EOneTimeRewardShowType.None;
                LogMan.Crash("GUIOneTimeRewardListItem .OnItemDataUpdated error data is {0} ", d);
            }
        }

        private void UpdateArenaShow(ConfArenaHighRankingReward conf)
        {
            confId = conf.id;
            curShowType = EOneTimeRewardShowType.Arena;

            rewardTag.SetTextEx(Locale.L("ui_one_time_reward_arena_item_title", conf.min_rank));

            ShowReward(conf.additional_reward);

            Color itemBgColor = Color.white;
            // The title colour comes from parsing bg_sprite_name as an HTML colour, while the bg
            // colour comes from the window's sprite-name table keyed by the same value; the arena,
            // top-arena, tower and endless branches do the same.
            ColorUtility.TryParseHtmlString(conf.bg_sprite_name, out itemBgColor);
            title.color = itemBgColor;
            bg.color = GUIOneTimeReward.GetItemBgColor(conf.bg_sprite_name);
            int displayHighHistoryRankNumber = TrialMan.Instance.CurHistoryHighRank;
            // Stays false when the arena rank is 0, so every row shows as unreachable. Otherwise a
            // row is claimable when its min_rank is at or above the best rank: min_rank 100
            // against a best rank of 50 is claimable, and against 150 it is not.
            bool caninClccessible = false;
            // 竞技场为0表示未开启，不作显示
            if (GUIOneTimeReward.NeedFakeRank(displayHighHistoryRankNumber))
            {
                displayHighHistoryRankNumber = TrialArenaModule.FirstFakeRank;
            }
            else
            {
                // if 此条奖励的rank <= 当前历史最高rank 则可领取
                caninClccessible = conf.min_rank >= displayHighHistoryRankNumber;
            }

            UpdateShowState(TrialMan.Instance.CheckArenaHighRankAwardHasGot(conf.id), caninClccessible);
        }

        private void UpdateTopArena(ConfTopArenaRankingReward conf)
        {
            confId = conf.id;
            curShowType = EOneTimeRewardShowType.TopArena;

            rewardTag.SetTextEx(Locale.L("ui_one_time_reward_toparena_item_title", TopArenaMan.Instance.GetDisplayMltryRankDescFromDisplayMltryRank(conf.min_rank)));

            Color itemBgColor = Color.white;
            ColorUtility.TryParseHtmlString(conf.bg_sprite_name, out itemBgColor);
            title.color = itemBgColor;
            bg.color = GUIOneTimeReward.GetItemBgColor(conf.bg_sprite_name);

            ShowReward(conf.additional_reward);

            // The same rule without the zero check: min_rank 20 against a best military rank of 15
            // is claimable.
            int displayHighHistoryRankNumber = TopArenaMan.Instance.HistoryHighestMltryRank;
            bool caninClccessible = false;
            // if 此条奖励的rank <= 当前历史最高rank 则可领取
            caninClccessible = conf.min_rank >= displayHighHistoryRankNumber;

            UpdateShowState(TopArenaMan.Instance.CheckTopArenaRankAwardHasGot(conf.id), caninClccessible);
        }

        private void UpdateTowerShow(ConfTowerHighPointReward conf)
        {
            confId = conf.id;
            curShowType = EOneTimeRewardShowType.Tower;

            rewardTag.SetTextEx(Locale.L("ui_one_time_reward_tower_item_title", conf.requirePoints));

            ShowReward(conf.rewards);

            Color itemBgColor = Color.white;
            ColorUtility.TryParseHtmlString(conf.bg_sprite_name, out itemBgColor);
            title.color = itemBgColor;
            bg.color = GUIOneTimeReward.GetItemBgColor(conf.bg_sprite_name);

            // if 此条奖励的point <= 当前历史最高point 则可领取
            bool caninClccessible = conf.requirePoints <= TrialMan.Instance.TowerPointMaxHistoricalRecord;

            // canGet here is requirePoints at or below the record: a row needing 200 points is
            // claimable with a record of 250.
            UpdateShowState(TrialMan.Instance.GetTowerPointMissionFinishState(conf.id), caninClccessible);
        }

        private void UpdateEndlessChallengeShow(ConfEndlessChallengeStarAward conf)
        {
            confId = conf.id;
            curShowType = EOneTimeRewardShowType.EndlessChallenge;

            rewardTag.SetTextEx(Locale.L("ui.endlesschallenge.star.award.title", conf.min_star));

            ShowReward(conf.additional_reward);

            Color itemBgColor = Color.white;
            ColorUtility.TryParseHtmlString(conf.bg_sprite_name, out itemBgColor);
            title.color = itemBgColor;
            bg.color = GUIOneTimeReward.GetItemBgColor(conf.bg_sprite_name);

            // Both states come from the endless challenge manager: whether this id was claimed,
            // and whether min_star is met.
            UpdateShowState(EndlessChallengeMan.Instance.HasStarAwardGot(confId), EndlessChallengeMan.Instance.IsStarAwardSatisfied(conf.min_star));
        }

        private void UpdateFactionRoutineDungeonShow(ConfFactionRoutineDungeonChapter conf)
        {
            DataFactionRoutineDungeonChapter chapter = null;

            confId = conf.id;
            
            // The chapter data comes from the manager by config id; the label, rewards and both
            // states are taken from it rather than from the config row.
            chapter = FactionRoutineDungeonMan.Instance.GetChapter(confId);

            curShowType = EOneTimeRewardShowType.FactionRoutineDungeon;

            rewardTag.SetTextEx(chapter.Name);

            ShowReward(chapter.FirstTimeClearBonuses);

            // Every chapter row uses one background sprite from the dungeon constants, and its bg
            // colour is looked up by that sprite name.
            title.SetSpriteEx(Config.factionroutinedungeonconst.chpater_reward_item_background);
            bg.color = GUIOneTimeReward.GetItemBgColor(Config.factionroutinedungeonconst.chpater_reward_item_background);

            UpdateShowState(chapter.ReceivedFirstTimeClearBonuses, chapter.Finished);
        }

        /// <summary>
        /// 展示奖励
        /// </summary>
        private void ShowReward(ConfBonus[] rewardArray)
        {
            // Missing or empty rewards log and return, so the icons and highlights stay as the
            // previous row left them.
            if (rewardArray == null || rewardArray.Length == 0)
            {
                LogMan.Crash("ShowReward called but rewardArray is invalid! curShowType: {0} confId {1}", 
                    curShowType, confId);
                return;
            }

            int loopCount = rewardArray.Length;
            showStatus.SetStatus(loopCount.ToString(), true);

            // All highlights are cleared first so a reused row keeps no marks from earlier data;
            // highlights must be at least as long as icons, because highlights[i] is indexed per
            // icon.
            for (int i = 0; i < highlights.Length; i++)
            {
                highlights[i].SetActive(false);
            }

            for (int i = 0; i < icons.Length; i++)
            {
                // Icons past the reward count are hidden, and rewards past icons.Length are not
                // shown. With 4 icons and 2 rewards, icons 0 and 1 show and icons 2 and 3 are
                // hidden.
                if(i >= rewardArray.Length)
                {
                    icons[i].SetActive(false);
                    continue;
                }

                icons[i].SetActive(true);
                icons[i].Params.SetShowTip(true);
                icons[i].ShowEx(rewardArray[i]);

                if (rewardArray[i].highlight)
				{
                    highlights[i].SetActive(true);
                }
            }
        }

        /// <summary>
        /// Exactly one of the passed marker, the get button and the cannot-get marker is shown.
        /// Passed takes priority over canGet, so a claimed row never shows the button.
        /// </summary>
        private void UpdateShowState(bool passed, bool canGet)
        {
            if (passed)
            {
                passedGameObject.SetActiveEx(true);
                getButton.SetActiveEx(false);
                cannotGetRewardShow.SetActiveEx(false);
            }
            else
            {
                passedGameObject.SetActiveEx(false);

                if (canGet)
                {
                    getButton.SetActiveEx(true);
                    cannotGetRewardShow.SetActiveEx(false);
                }
                else
                {
                    getButton.SetActiveEx(false);
                    cannotGetRewardShow.SetActiveEx(true);
                }
            }
        }
    }
}
