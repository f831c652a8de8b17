/*
 * Displays one bounty mission entry. UpdateData looks up the mission's config by id and fills the
 * name, icon, description, stars, up to three reward icons, the passed flag, the button text and
 * the difficulty colors. AttachUIEvent binds the main button once and stores an integer that is
 * passed back to the supplied callbacks, and both click paths share a static one-second debounce.
 * OnHide releases the icon texture, and PlayRefreshEffect restarts the refresh animation by
 * reactivating it a frame later.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITrialBountyMissionItemView : GUIView
    {
        public UILabel missionName;

        public UITexture missionIcon1;
        public GUITrialStarView starCom;
        public UILabel missionDescript;
        public UILabel rewardLabel;

        public UIUnifiedIcon[] rewardIcons;
        public GameObject[] doubleAwardsFlags;

        public GameObject finishFlag;

        //点击主按钮区域
        public Collider combatBtnS0;
        public Collider clickButton { get { return combatBtnS0; } }

        //新增等级条件区分，改变背景色
        public UISprite tagSprite;

        //刷新动画
        public GameObject refreshEffect;

        //描述文字
        public UILabel btnDes;

        public UISprite bg;


        /// <summary>
        /// Set once by AttachUIEvent; both callbacks receive buttonClickFuctionParameter.
        /// </summary>
        private Action<int> buttonClickFuction = null;
        private Action<int> buttonClickCleanoutFuction = null;
        private int buttonClickFuctionParameter = 0;

        /// <summary>
        /// A second call is rejected with a crash log and the first callbacks are kept, so the
        /// click handler is registered only once per view.
        /// </summary>
        public void AttachUIEvent(Action<int> fuction, Action<int> cleanoutFuction, int value)
        {
            if (buttonClickFuction != null)
            {
                LogMan.Crash("AttachButtonEvent called but buttonClickFuction !=null");
                return;
            }

            buttonClickFuction = fuction;
            buttonClickCleanoutFuction = cleanoutFuction;
            buttonClickFuctionParameter = value;
            UIEventUtils.OnClick(combatBtnS0.gameObject, OnClickButton);
        }

        public void OnHide()
        {
            missionIcon1.SetTextureEx(null);
        }

        public void UpdateData(TrialBountyMissionItem data)
        {
            if (data == null)
            {
                LogMan.Crash("GUITrialBountyMissionItemView.UpdateData called but data is null!");
                return;
            }
            ConfBountyMissionMainData confData = Config.Get<ConfBountyMissionMainData>(data.bountyMissionId);
            if (confData == null)
            {
                LogMan.Crash("GUITrialBountyMissionItemView.UpdateData called but data.bountyMissionId is invalid {0}!",
                    data.bountyMissionId);
                return;
            }

            //  更新副本名及icon图标
            missionName.SetTextEx(Locale.L(confData.bounty_mission_name));
            var texture = Singleton<CALTAVIA.Unity.ResourceManAsync>.Instance.GetLoadedAsset(confData.icon_path, confData.icon_path) as Texture;

            missionIcon1.SetTextureEx(texture);
            missionDescript.SetTextEx(Locale.L(confData.descript));

            starCom.UpdateStarShow(confData.startLevel);

            // Returning here skips the rewards, the passed flag, the button text and the colors,
            // which keep their previous state.
            if (confData.bonusArray == null || rewardIcons == null)
            {
                return;
            }

            // Dungeon awards come first and the config bonuses are appended after them, so bonuses
            // appear only when there are fewer than three dungeon awards. Example: 2 dungeon
            // awards plus 2 bonuses gives 4 entries, of which the first 3 are shown.
            TempList<DataAward> listReward = DungeonTool.GetDungeonTotalAwards(confData.dungeon_id);
            if (listReward == null)
            {
                LogMan.Crash("DungeonTool.GetDungeonTotalAwards(confData.dungeon_id) is null! dungeon id is {0}", confData.dungeon_id);
                return;
            }

            for (var i = 0; i < confData.bonusArray.Length; i++)
            {
                var dataAward = new DataAward(confData.bonusArray[i]);
                listReward.Add(dataAward);
            }

            //  update reward show
            int nRewardListCount = listReward.Count;
            // Expects at least three entries in both rewardIcons and doubleAwardsFlags; slots past
            // the list count are hidden along with their flags.
            for (int currentUIGridIndex = 0; currentUIGridIndex < 3; currentUIGridIndex++)
            {
                if (currentUIGridIndex >= nRewardListCount)
                {
                    rewardIcons[currentUIGridIndex].SetActive(false);
                    doubleAwardsFlags[currentUIGridIndex].SetActive(false);
                    continue;
                }

                rewardIcons[currentUIGridIndex].SetActive(true);
                DataAward award = listReward[currentUIGridIndex];
                rewardIcons[currentUIGridIndex].Params.SetShowTip(true);
                rewardIcons[currentUIGridIndex].ShowEx(award);
                doubleAwardsFlags[currentUIGridIndex].SetActive(DoubleAwardTool.CheckDoubleAwardGoodsType(ConfFortuneDoubleAward.DoubleAwardType.BOUNTY_MISSION, award.type, award.id));
            }
            // Disposed only after all three slots have read from the list.
            listReward.Dispose();


            //  update title
            finishFlag.SetActiveEx(data.hasPassed);
            // A passed mission shows the finish flag and disables the main button's collider.
            combatBtnS0.SetEnabledEx(!data.hasPassed);
            
            UpdateStarLevelShowSpecial(confData.startLevel);
            // The button text depends only on whether the check returns CanCleanout; every other
            // reason shows the start text.
            var cleanoutCondition = (Bean<TrialMan>.Instance.BountyMission as TrialBountyMissionModule).CheckCleanoutContitions(confData.cleanout_conditions, true);
            if (cleanoutCondition == TrialBountyMissionModule.CleanoutContionReason.CanCleanout)
            {
                btnDes.SetTextEx(Locale.L("ui_bounty_cleaout_desc"));
            }
            else
            {
                btnDes.SetTextEx(Locale.L("ui_bounty_start_desc"));
            }

            SetBgColor(confData.startLevel);
        }

        ///根据难度刷新底色
        private void SetBgColor(int startLevel)
        {
            // Star level 3 or less maps to color config 7, level 4 to 8 and level 5 to 9. The
            // chosen entry supplies both the tag sprite and the HTML color string that is parsed
            // into the background color.
            var color = Color.white;
            ConfOneTimeColor config = null;
            if (startLevel <= 3)
            {
                config = Config.Get<ConfOneTimeColor>(7);
            }
            else if (startLevel == 4)
            {
                config = Config.Get<ConfOneTimeColor>(8);
            }
            else if (startLevel == 5)
            {
                config = Config.Get<ConfOneTimeColor>(9);
            }

            tagSprite.SetSpriteEx(config.sprite_name);
            ColorUtility.TryParseHtmlString(config.color, out color);
            bg.color = color;
        }

        private ConfBountyMissionBonusContiner GetBonusContiner(int rankStar)
        {
            int nCurrentLevel = Bean<RoleMan>.Instance.GetLevel();
            ConfBountyMissionBonusOfLevel confContinerAtCurrentLevel = Config.Get<ConfBountyMissionBonusOfLevel>(nCurrentLevel);
            if(confContinerAtCurrentLevel == null || confContinerAtCurrentLevel.levelOfBonus == null)
            {
                LogMan.Crash("GUITrialBountyMissionItemView.UpdateData called but level isinvalid! {0} ", nCurrentLevel);
                return null;
            }

            int nArrayIndex = rankStar - 1;
            if (nArrayIndex < 0 || nArrayIndex >= confContinerAtCurrentLevel.levelOfBonus.Length)
            {
                LogMan.Crash("GetBonusContiner failed! rankStar is {0} roleLevel is {1}", rankStar, nCurrentLevel);
                return null;
            }
            return confContinerAtCurrentLevel.levelOfBonus[nArrayIndex];
        }

        /// <summary>
        /// Validates that starLevel is from 1 to bount_mission_star_level_max and that
        /// rank_bg_sprite_color has exactly that many entries; a failure logs a crash and returns.
        /// Example: starLevel 0 gives index -1 and logs.
        /// </summary>
        private void UpdateStarLevelShowSpecial(int starLevel)
        {
            int nArrayIndex = starLevel - 1;
            if (nArrayIndex < 0 || nArrayIndex >= Config.bountymissionconst.bount_mission_star_level_max)
            {
                LogMan.Crash("UpdateStarLevelShowSpecial called but starLevel is invalid!  {0} ", starLevel);
                return;
            }
            if (Config.bountymissionconst.rank_bg_sprite_color == null ||
                Config.bountymissionconst.rank_bg_sprite_color.Length != 
                Config.bountymissionconst.bount_mission_star_level_max)
            {
                LogMan.Crash("UpdateStarLevelShowSpecial called but Config.bountymissionconst.rank_bg_sprite_color == null || Config.bountymissionconst.rank_bg_sprite_color.Length != Config.bountymissionconst.bount_mission_star_level_max!!");
                return;
            }
        }

        /// <summary>
        /// Static, so one timestamp is shared by every item view and by both click paths. A click
        /// at 10.0 s runs, another on any item at 10.6 s is ignored, and one at 11.1 s runs;
        /// realtimeSinceStartup is unaffected by time scale.
        /// </summary>
        private static float LastClickTime = 0;       //只支持单次点击，防止刷新不及时时的错误点击

        public void OnClickButton()
        {
            float curTime = Time.realtimeSinceStartup;
            // The timestamp updates only when a click is accepted, so ignored clicks do not extend
            // the wait.
            if ((curTime - LastClickTime) > 1f)
            {
                if (buttonClickFuction != null)
                {
                    buttonClickFuction(buttonClickFuctionParameter);
                }
                LastClickTime = curTime;
            }
        }

        public void OnClickCleanout()
        {
            float curTime = Time.realtimeSinceStartup;
            if ((curTime - LastClickTime) > 1f)
            {
                if (buttonClickCleanoutFuction != null)
                {
                    buttonClickCleanoutFuction(buttonClickFuctionParameter);
                }
                LastClickTime = curTime;
            }
        }

        //刷新动画
        public void PlayRefreshEffect()
        {
            // Deactivating first and activating a frame later makes an effect that is already
            // active start over.
            if (refreshEffect != null)
            {
                refreshEffect.SetActive(false);
                StartCoroutine(PlayEffectNextFrame());
            }
        }

        /// <summary>
        /// 延迟一帧再激活刷新动画，避免仍显示上一个item的动画
        /// </summary>
        private System.Collections.IEnumerator PlayEffectNextFrame()
        {
            yield return null;
            refreshEffect.SetActive(true);
        }
    }
}
