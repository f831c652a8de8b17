/*
 * One difficulty row of the difficulty window. Refresh(index) reads the current floor config and
 * the dungeon at that index. From them it fills the star count, recommended fight power, boss
 * portrait and drop icons. It then shows either the fight button or the cleanout button, depending
 * on whether the floor can be skipped at that index. Both buttons go through OnClickCommon. When
 * challenges are lacking, it opens the buy dialog in place of the action. In every case it then
 * hides the difficulty window.
 */
using CALTAVIA.Unity;
using UnityEngine;
using System;

namespace CALTAVIA.Game
{
    public class GUIEndlessChallengeDifficultyItem : GUIView
    {
        public UIUnifiedIcon[] awardIcons;
        public BoxCollider cleanoutBtn;
        public BoxCollider fightBtn;
        public GameObject tutorialArea;
        public UILabel starCount;
        public UILabel recommondFightPower;
        public UISprite bossIcon;
        public UILabel btnStr;

        /// <summary>
        /// Star count of this difficulty. It is sent with a wipe request and stored on the cached
        /// data when a dungeon is entered.
        /// </summary>
        int cachedStarCount;
        /// <summary>
        /// 难度界面item索引
        /// </summary>
        int cachedIndex;

        public void OnInit()
        {
            UIEventUtils.OnClick(cleanoutBtn, OnClickCleanoutBtn);
            UIEventUtils.OnClick(fightBtn, OnClickFightBtn);
        }

        public void Refresh(int index)
        {
            ConfEndlessChallengeMain mainConf = Bean<EndlessChallengeMan>.Instance.GetCurrentFloorConf();
            // When the floor config lacks this index or the dungeon is missing, the labels and
            // cachedIndex keep their old values. The button swap below still runs.
            if (mainConf != null && mainConf.level_infoes != null && mainConf.level_infoes.Length > index)
            {
                cachedStarCount = mainConf.level_infoes[index].star_count;
                ConfDungeon confDungeon = Bean<EndlessChallengeMan>.Instance.GetCurrentConfDungeon(index);

                if (confDungeon != null)
                {
                    starCount.SetTextEx(cachedStarCount.ToString());
                    bossIcon.SetSpriteEx(confDungeon.boss_portrait);
                    cachedIndex = index;
                    recommondFightPower.SetTextEx(mainConf.level_infoes[index].show_fight_power.ToString());
                    var multiDropConf = Config.Get<ConfMultiDrop>(confDungeon.multi_drop_id);
                    if (multiDropConf != null && multiDropConf.drops != null)
                    {
                        for (int i = 0; i < awardIcons.Length; ++i)
                        {
                            if (i < multiDropConf.drops.Length)
                            {
                                var conf = DataHeroTrialChapter.DropToConfBonus(multiDropConf.drops[i]);
                                // An icon is hidden when its drop converts to null, though ShowEx
                                // is still called with it.
                                awardIcons[i].SetActive(conf != null);
                                awardIcons[i].Params.SetShowTip(true);
                                awardIcons[i].ShowEx(conf);
                            }
                            else
                            {
                                awardIcons[i].SetActive(false);
                            }
                        }
                    }
                }
            }
            // Exactly one of the two buttons is visible after each refresh.
            var activeCleanout = Bean<EndlessChallengeMan>.Instance.CanSkipCurrFloor(index);

            fightBtn.SetActiveEx(!activeCleanout);
            cleanoutBtn.SetActiveEx(activeCleanout);
        }

        private void OnClickCommon(Action<ConfDungeon> diffAct)
        {
            // The dungeon is looked up again from cachedIndex at click time, not taken from the
            // last refresh.
            ConfDungeon confDungeon = Bean<EndlessChallengeMan>.Instance.GetCurrentConfDungeon(cachedIndex);
            if (confDungeon != null)
            {
                if(Bean<EndlessChallengeMan>.Instance.IsLackOfChallengeCount())
                    EndlessChallengeTool.OpenBuyChallangeCountDialogue();
                else
                    diffAct(confDungeon);
            }
            // Runs even when the dungeon is missing or the buy dialog was opened instead.
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEndlessChallengeDifficulty);
        }

        public void OnClickFightBtn()
        {
            OnClickCommon((confDungeon) => {
                // The power check receives the grow-advice handler and CommitEnterDungeon. When it
                // returns true, the dungeon is entered at once.
                if (DungeonTool.JudgeFightPowerPVE(confDungeon, new EventHandler(DungeonTool.SwtichGrowAdvice), new EventHandler(CommitEnterDungeon)))
                {
                    CommitEnterDungeon(null, null);
                }
            });
        }

        public void OnClickCleanoutBtn()
        {
            OnClickCommon(confDungeon => {
                // Skip eligibility is checked again at click time. The trailing parameters carry
                // the current floor id and this difficulty's star count.
                if(Bean<EndlessChallengeMan>.Instance.CanSkipCurrFloor(cachedIndex))
                Bean<DungeonMan>.Instance.CommitDungeonWipe(DungeonPlayType.EndlessChallenge, confDungeon.id, 0, 1, null
                    , new object[] { Bean<EndlessChallengeMan>.Instance.CurrFloorId, cachedStarCount });
            });
        }

        private void CommitEnterDungeon(object sender, EventArgs e)
        {
            ConfDungeon confDungeon = Bean<EndlessChallengeMan>.Instance.GetCurrentConfDungeon(cachedIndex);
            if (confDungeon != null)
            {
                Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.EndlessChallenge, confDungeon.id, 0, 0, new object[] { Bean<EndlessChallengeMan>.Instance.CurrFloorId });
                // The star count is stored only after the enter request has been sent, and only
                // when the dungeon exists.
                Bean<EndlessChallengeMan>.Instance.CachedData.CachedLevelStarCountForNet = cachedStarCount;
            }
        }
    }
}
