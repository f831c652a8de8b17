/*
 * Drives the tower chapter detail panel, showing a chapter's enemy team, the score for each
 * difficulty, rewards and whether sweeping is allowed. InitUI binds the difficulty buttons once.
 * SetDataShow caches the chapter and replays the saved difficulty through OnClickDifficultBtn,
 * which saves the choice, syncs the toggles and redraws everything through ShowData. Show and
 * Close slide the panel with one tween, and Close also drops the cached chapter. The enemy team,
 * rewards and sweep check use the enemy data of the selected difficulty.
 */
using UnityEngine;
using CALTAVIA.Unity;
using System;

namespace CALTAVIA.Game
{
    public class GUITowerChapterDetail : GUIView
    {
        /// <summary>
        /// Values double as indexes into difficultBtns and difficultToggles: 0 is Easy, 1 is Hard.
        /// </summary>
        public enum Difficult
        {
            Easy,
            Hard
        }

        public UILabel dungeonName;
        public UILabel nameLevelShow;
        public UILabel fightPowerScoreShow;
        public Collider startFightButtonCollider;
        public Collider cleanoutButtonCollider;
        public UISprite colliderBg;
        public Collider closeBg;
        public Collider closeButton;
        public Collider buttonChangeFightTroop;
        public UILabel buttonChangeFightTroopLabel;
        public TweenPosition tweener;
        public UIUnifiedIcon[] heroIcons;
        public UIUnifiedIcon[] rewardItemIcons;
        public UIToggle[] difficultToggles;

        public GUIVIPBonusAdd vipBounusAdd;

        public GameObject[] difficultBtns;

        public UILabel easyScoreLab;
        public UILabel easyScoreLabLight;

        public UILabel hardScoreLab;
        public UILabel hardScoreLabLight;

        /// <summary>
        /// Indexed in step with rewardItemIcons, so it needs at least as many entries.
        /// </summary>
        public GameObject[] doubleFlags;

        Difficult difficulty;

        private DataTowerChapterItem cachedChapterData;

        public void Show()
        {
            SetVisible(true);
        }

        /// <summary>
        /// Playing the tween forward and then resetting it puts the panel at the tween's start;
        /// disabling the tweener keeps it there until SetVisible plays it again.
        /// </summary>
        public void ResetDetailWin()
        {
            tweener.PlayForward();
            tweener.ResetToBeginning();

            colliderBg.SetActiveEx(false);
            tweener.enabled = false;
        }

        public void SetDataShow(DataTowerChapterItem data)
        {
            cachedChapterData = data;

            // Without local save data the panel defaults to easy.
            var useEasy = Bean<SettingsMan>.Instance.dataSaveLocal != null ? Bean<SettingsMan>.Instance.dataSaveLocal.isTowerEasyDiffculty : true;

            OnClickDifficultBtn(useEasy ? Difficult.Easy : Difficult.Hard);
        }

        public void Close()
        {
            cachedChapterData = null;
            SetVisible(false);
        }

        public void InitUI()
        {
            for (int i = 0; i < difficultBtns.Length; i++)
            {
                // The button's index becomes the difficulty value, and the per-iteration local
                // gives each click handler its own value.
                var type = (Difficult)i;
                UIEventUtils.OnClick(difficultBtns[i], () => 
                {
                    OnClickDifficultBtn(type);
                });
            }
        }

        void OnClickDifficultBtn(Difficult type)
        {
            difficulty = type;
            // The choice is saved only when local save data exists; the toggles and the redraw
            // happen either way.
            if (Bean<SettingsMan>.Instance.dataSaveLocal != null)
            {
                Bean<SettingsMan>.Instance.dataSaveLocal.isTowerEasyDiffculty = type == Difficult.Easy;
                Bean<SettingsMan>.Instance.SaveLocal();
            }

            for (int i = 0; i < difficultToggles.Length; i++)
            {
                // Exactly the toggle whose index matches the chosen difficulty is switched on.
                difficultToggles[i].value = i == (int)type;
            }

            ShowData();
        }

        void SetVisible(bool value)
        {
            if (value)
            {
                tweener.method = UITweener.Method.EaseIn;
                tweener.PlayForward();
                colliderBg.SetActiveEx(true);
            }
            else
            {
                tweener.method = UITweener.Method.EaseOut;
                tweener.PlayReverse();
                colliderBg.SetActiveEx(false);
            }
        }

        /// <summary>
        /// Any value other than Easy returns the hard enemy data.
        /// </summary>
        DataArenaEnemyItem GetEnemyData()
        {
            if (difficulty == Difficult.Easy)
                return cachedChapterData.simpleEnemyData;
            else
                return cachedChapterData.hardEnemyData;
        }

        void ShowData()
        {
            if(cachedChapterData == null || cachedChapterData.simpleEnemyData == null)
            {
                LogMan.Error("GUITowerChapterDetail.SetData called but data == null || data.enemyData == null!");
                return;
            }

            var conf = Config.Get<ConfTowerMain>(cachedChapterData.id);
            if(conf == null)
            {
                LogMan.Error("GUITowerChapterDetail.SetData called but data.id is invalid {0} !", cachedChapterData.id);
                return;
            }

            var confDungen = Config.Get<ConfDungeon>(conf.dungeonId);
            if(confDungen == null)
            {
                LogMan.Error("GUITowerChapterDetail.SetData called but ConfTowerMain {0} .dungeonId {1} is invalid!", cachedChapterData.id, conf.dungeonId);
                return;
            }
            
            dungeonName.SetTextEx(Locale.L(confDungen.name));

            // Both difficulty scores are computed on every redraw, whichever is selected, so both
            // buttons always show their score. The last argument tells TowerTools which difficulty
            // to score, and each plain label gets the same text as its highlighted twin.
            long ptGetEasy = TowerTools.GetTowerCanGetPoint(cachedChapterData.id, cachedChapterData.simpleEnemyData.fightPower, Singleton<DataRun>.Instance.trials.curDifficultyGrade, true);
            easyScoreLab.SetTextEx(Locale.L("ui_tower_score", ptGetEasy.ToString()));
            easyScoreLabLight.SetTextEx(Locale.L("ui_tower_score", ptGetEasy.ToString()));

            long ptGetHard = TowerTools.GetTowerCanGetPoint(cachedChapterData.id, cachedChapterData.hardEnemyData.fightPower, Singleton<DataRun>.Instance.trials.curDifficultyGrade, false);
            hardScoreLab.SetTextEx(Locale.L("ui_tower_score", ptGetHard.ToString()));
            hardScoreLabLight.SetTextEx(Locale.L("ui_tower_score", ptGetHard.ToString()));

            var data = GetEnemyData();
            SetHeroIcons(data);
            SetRewardsIcons(conf, data);

            // Fighting is enabled only while the chapter is unfinished; a missing collider is
            // simply skipped.
            if (!cachedChapterData.hasFinished)
            {
                if(startFightButtonCollider != null)
                {
                    startFightButtonCollider.enabled = true;
                }
            }
            else
            {
                if (startFightButtonCollider != null)
                {
                    startFightButtonCollider.enabled = false;
                }
            }

            buttonChangeFightTroopLabel.SetTextEx(Locale.L("ui_tower_detail_button_change_fight_troop"));

            // Cleanout button.
            bool bCanCleanOut = false;
            // Sweeping needs the role level to reach the opening level, a positive spec
            // multiplier, and total hero fight power at least the selected enemy's power times the
            // spec. For example, spec 1.5 with enemy power 10000 needs 15000 or more, and a spec
            // of 0 turns sweeping off.
            if(Bean<RoleMan>.Instance.GetRole().level >= Config.towerconst.tower_cleanup_openlevel)
            {
                var confDungeon = Config.Get<ConfDungeon>(conf.dungeonId);
                long heroFightPower = Bean<HeroMan>.Instance.GetTotalFightPower();

                bCanCleanOut = (Config.towerconst.tower_cleanup_fightpower_spec > 0.0f)
                    && ( (float)heroFightPower >= (float)data.fightPower * Config.towerconst.tower_cleanup_fightpower_spec );
            }

            cleanoutButtonCollider.gameObject.SetActive(bCanCleanOut);
        }

        public bool IsEasy()
        {
            return difficulty == Difficult.Easy;
        }

        void SetRewardsIcons(ConfTowerMain confTower, DataArenaEnemyItem enemydata)
        {
            // The combined award list is disposed when the using block ends.
            using (var list = DungeonTool.GetDungeonTotalAwards(confTower.dungeonId))
            {
                DataAward expItem = null;

                // The chapter's base rewards for the chosen difficulty are appended after the
                // dungeon awards, so they fill icons after them.
                ConfBonus[] towerGetRewards = TowerTools.GetCurTowerChapterBaseReward(cachedChapterData.id, IsEasy());
                if (towerGetRewards != null)
                {
                    for(int i = 0; i < towerGetRewards.Length; ++i)
                    {
                        list.Add(new DataAward(towerGetRewards[i]));
                    }
                }

                int count = list.Count;

                for (int i = 0; i < count; i++)
                {
                    if (list[i].type == EGoodsType.GOODS_EXP)
                    {
                        expItem = list[i];
                        break;
                    }
                }

                int index = 0;

                DataAward item = null;

                int vipPrivAdd = Bean<VIPMan>.Instance.GetPrivilegeValue(ConfVIP.PrivilegeType.TOWER_BONUS_ADD);
                vipBounusAdd.Init(ConfVIP.PrivilegeType.TOWER_BONUS_ADD);

                // The VIP privilege value acts as a percentage bonus: a value of 20 gives a
                // multiplier of 1.2, so 7 items become floor(8.4) = 8.
                float valueAdded10k = 1.0f + vipPrivAdd / 100f;

                for (int i = 0; i < rewardItemIcons.Length; ++i)
                {
                    // index is shared across all icons and scans forward to the next award that
                    // passes the filter, skipping EXP and tower points, so each award fills at
                    // most one icon. Once the awards run out, item stays null and every remaining
                    // icon and its double flag are hidden.
                    while (index < count)
                    {
                        if (CheckTypeInShowOtherList(list[index].type))
                        {
                            item = list[index];

                            // The scaled amount is written back into the award object itself
                            // before it is shown.
                            item.num = Mathf.FloorToInt(item.num * valueAdded10k);
                            ++index;
                            break;
                        }

                        ++index;
                        continue;
                    }

 
                    if(item == null)
                    {
                        rewardItemIcons[i].SetActive(false);

                        doubleFlags[i].SetActiveEx(false);
                        continue;
                    }

                    rewardItemIcons[i].SetActive(true);

                    rewardItemIcons[i].Params.ShowTip = true;

                    rewardItemIcons[i].ShowEx(item);

                    doubleFlags[i].SetActiveEx(DoubleAwardTool.CheckDoubleAwardGoodsType(ConfFortuneDoubleAward.DoubleAwardType.PLAYTOWER, item.type, item.id));

                    // Clearing item lets the next icon hide when the scan finds no further award.
                    item = null;
                }
            }
        }

        void SetHeroIcons(DataArenaEnemyItem enemyData)
        {
            nameLevelShow.SetTextEx(Locale.L("ui_tower_name_level_show", enemyData.level.ToString(), enemyData.playerName));

            fightPowerScoreShow.SetTextEx(Locale.L("ui_tower_name_fightpower", enemyData.fightPower.ToString()));

            var param = new HeroIconViewData();

            // The enemy's main hero is shown only when the chapter includes one; other heroes are
            // shown regardless.
            var containsMainHero = TrialMan.CheckTowerChapterHasMainHero(cachedChapterData.id);

            // showCount counts the icons actually filled, so skipped entries leave no gaps. For
            // example, heroes [main, A, null, B] with no main hero allowed put A and B in icons 0
            // and 1 and hide the rest.
            var max = Mathf.Min(enemyData.heroDatas.Count, heroIcons.Length);
            var showLength = heroIcons.Length;

            int showCount = 0;
            for (int i = 0; i < max; i++)
            {
                var heroData = enemyData.heroDatas[i];

                if (heroData == null)
                {
                    continue;
                }

                if (heroData.isMainHero && !containsMainHero)
                    continue;

                var isMain = heroData.isMainHero;
                // One param object is reused for every icon, so the face and hair fields, set only
                // for the main hero, otherwise keep values from earlier iterations.
                param.isMain = isMain;
                if (isMain)
                {
                    param.faceId = enemyData.faceId;
                    param.hairColorId = enemyData.hairColor;
                    param.hairId = enemyData.hairId;
                }

                param.upStar = heroData.heroUpStars;
                param.heroId = heroData.heroId;
                param.augiteId = heroData.augiteId;

                heroIcons[showCount].SetActive(true);

                heroIcons[showCount].Show(param);

                showCount++;

                if(showCount >= showLength)
                {
                    break;
                }
            }

            // Icons left over after the last filled one are hidden.
            for (int i = showCount; i < showLength; i++)
            {
                heroIcons[i].SetActive(false);
            }
        }

        /// <summary>
        /// Reward filter: every goods type is shown except EXP and tower points.
        /// </summary>
        bool CheckTypeInShowOtherList(EGoodsType type)
        {
            return type != EGoodsType.GOODS_EXP && type != EGoodsType.GOODS_TOWER_POINT;
        }
    }
}
