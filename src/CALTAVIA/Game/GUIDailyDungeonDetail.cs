/*
 * Shows the detail panel for one daily play: its name, rule text, banner, remaining play count and
 * a list of difficulty dungeons. The player picks a difficulty, then can fight, sweep, change
 * troops or open faction reinforcement. OnInit wires the button handlers and icon options once.
 * Each OnShow rebuilds the UI from the Cmd's dailyPlayId, preselects a dungeon and subscribes to
 * play-count changes, and OnHide undoes the subscription. selectedDungeon is the state every
 * action handler reads, and CheckDailyDungeon gates fight, sweep and reinforcement on it.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIDailyDungeonDetail : GUIWindow
    {
        /// <summary>
        /// Navigation command carrying the daily-play config id that InitUI and
        /// OnDailyPlayTimesChanged look up; the same id filters play-count change events.
        /// </summary>
        public class Cmd : CmdBase
        {
            public int dailyPlayId;
            public Cmd(CmdID cmdId, int dailyPlayId) : base(cmdId)
            {
                this.dailyPlayId = dailyPlayId;
            }
        }

        public UILabel dailyPlayNameLabel;
        public UILabel dailyPlayDesLabel;
        public UILabel dungeonNameLabel;
        public UILabel fightPowerLabel;
        public UITexture dailyPlayTexture;
        public UISprite difficultyBackground;
        public UIUnifiedIcon[] rewards;
        public UIUnifiedIcon[] rewardIconMonies;
        public UIUnifiedIcon costShow;
        public UIList dungeons;
        public UIListToggleData toggleData;
        public UILabel startButtonLabel;
        public UILabel playTimesLabel;
        public Collider changeFightTroopBtn;
        public Collider cleanoutBtn;
        public Collider startFightBtn;
        public Collider closeBtn;
        public Collider factionReinforceBtn;

        public GameObject reqLeaderGameObject;
        public UISprite[] reqLeaderTypes;
        public GUIVIPBonusAdd vipBonus;
        public GameObject tutorialArea1;

        /// <summary>
        /// Currently chosen difficulty. It is null until the first SelectedDifficulty call and is
        /// reset in OnHide, so the preselection on the next show skips the unlock check in
        /// SelectedDifficulty.
        /// </summary>
        private ConfDailyDungeon selectedDungeon;
        private ListEventListener listEventListener;

        private readonly GUITextureHolder textureHolder = new GUITextureHolder();
        /// <summary>
        /// Kept across shows so the list is always given the same provider object, which InitUI
        /// refills with the current dungeons.
        /// </summary>
        private readonly ListProvider cachedListProvider = new ListProvider();
        /// <summary>
        /// Group slot returned by the texture holder for dailyPlayTexture, used when InitUI sets
        /// the banner.
        /// </summary>
        private int groupIndex;

        protected override void OnInit()
        {
            base.OnInit();
            // Button handlers are attached once here, not per show; the list listener built here
            // is added in OnShow and removed in OnHide.
            InitEventHandler();
            // Money and experience icons show tips, only the main part and an "x count" style
            // number.
            if (rewardIconMonies != null)
            {
                foreach (var reward in rewardIconMonies)
                {
                    reward.Params.ShowTip = true;
                    reward.Params.OnlyMain = true;
                    reward.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.xCount;
                }
            }
            if(rewards != null)
            {
                foreach (var reward in rewards)
                {
                    if (reward != null)
                        reward.Params.ShowTip = true;
                }
            }

            // Registers the banner texture once; InitUI passes the returned index to SetTexture on
            // every show.
            groupIndex = textureHolder.RegisterUiTextureGroup(TextureReplaceMethod.TexDirect, dailyPlayTexture);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // The holder is told about the show before InitUI sets the banner texture through it.
            textureHolder.OnWindowShow();

            InitUI();
            dungeons.AddEventListener(listEventListener);
            // Matched by the removal in OnHide so only one handler stays attached per visible
            // panel.
            Bean<DailyPlayMan>.Instance.OnDailyPlayTimesChanged += OnDailyPlayTimesChanged;
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelDailyDungeonDetailShow");
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
        }

        protected override void OnHide()
        {
            textureHolder.OnWindowHide();
            dungeons.RemoveEventListener(listEventListener);
            // Clearing the selection lets the next InitUI accept its preselected dungeon without
            // the unlock check in SelectedDifficulty.
            selectedDungeon = null;
            GUIDailyDungeonMain.Cmd cmd;
            Bean<DailyPlayMan>.Instance.OnDailyPlayTimesChanged -= OnDailyPlayTimesChanged;
            // If a daily-dungeon main command is on record, UpdateCmd is called for it; otherwise
            // it is called for the daily-play main command. Both delegates change nothing, so only
            // the UpdateCmd call itself has an effect.
            cmd = Bean<UIMan>.Instance.GetCmd<GUIDailyDungeonMain.Cmd>(CmdID.CmdDailyDungeon);
            if (cmd != null)
            {
                Bean<UIMan>.Instance.UpdateCmd<GUIDailyDungeonMain.Cmd>(delegate (GUIDailyDungeonMain.Cmd mainCmd) { });
            }
            else
            {
                Bean<UIMan>.Instance.UpdateCmd<GUIDailyPlayMain.Cmd>(delegate (GUIDailyPlayMain.Cmd playCmd) { });
            }
            base.OnHide();
        }

        void InitUI()
        {
            var cmd = this.GetCmd<Cmd>();
            var dailyPlayConf = Config.Get<ConfDailyPlay>(cmd.dailyPlayId);
            // An unknown id leaves the panel as it was and skips list setup entirely.
            if (dailyPlayConf == null)
                return;
            // Opening the panel clears this play's hint flag; an id missing from the dictionary
            // only logs a warning.
            if (Singleton<DataRun>.Instance.dailyPlay.dungeonHintDict.ContainsKey(dailyPlayConf.id))
            {
                Singleton<DataRun>.Instance.dailyPlay.dungeonHintDict[dailyPlayConf.id] = false;
            }
            else
            {
                LogMan.Warning("dungeonHintDict id not contain:{0}", dailyPlayConf.id);
            }

            dailyPlayNameLabel.SetTextEx(dailyPlayConf.name.L());
            // Only the first rule description is shown; a null or empty array blanks the label.
            if (dailyPlayConf.rules.rule_des_array == null || dailyPlayConf.rules.rule_des_array.Length == 0)
            {
                dailyPlayDesLabel.SetTextEx(string.Empty);
            }
            else
            {
                dailyPlayDesLabel.SetTextEx(dailyPlayConf.rules.rule_des_array[0].L());
            }
            textureHolder.SetTexture(dailyPlayConf.icon_big, groupIndex);

            // Fills currentDungeons for this play. Everything below reads that list, so this call
            // must come first.
            Singleton<DataRun>.Instance.dailyPlay.SetCurrentDungeons(cmd.dailyPlayId);
            startButtonLabel.SetTextEx("dailydungeon.start_fight".L());

            // Formatted with the remaining plays and the configured total, for example 2 and 3.
            playTimesLabel.SetTextEx("dailydungeon_play_remaintimes".L(Bean<DailyPlayMan>.Instance.GetRemainPlayTimes(dailyPlayConf), dailyPlayConf.play_times));

            // The loop overwrites this on every unlocked entry, so it ends as the last unlocked
            // dungeon in list order. With entries 0 and 1 of three unlocked, entry 1 is chosen;
            // with none unlocked it stays null.
            ConfDailyDungeon firstUnlockedDungeon = null;
            for (int i = 0; i < Singleton<DataRun>.Instance.dailyPlay.currentDungeons.Count; i++)
            {
                var dungeon = Singleton<DataRun>.Instance.dailyPlay.currentDungeons[i];
                if (Bean<DailyPlayMan>.Instance.IsDailyDungeonUnlocked(dungeon))
                {
                    firstUnlockedDungeon = dungeon;
                }
            }

            // The rate stays at its 1f default when vipBonus is absent. SelectedDifficulty
            // multiplies non-money reward counts by it, so it must be set before that call below.
            if (vipBonus != null) vipAddBonusRate = vipBonus.Init(ConfVIP.PrivilegeType.DAILY_DUNGEON_BONUS_ADD);

            // The toggle value is a dungeon id, the same value each difficulty item returns from
            // RetrieveToggleData, so the list highlights that dungeon; it is 0 when none is
            // unlocked.
            toggleData.data = firstUnlockedDungeon == null ? 0 : firstUnlockedDungeon.id;
            cachedListProvider.Set(Singleton<DataRun>.Instance.dailyPlay.currentDungeons);
            dungeons.SetData(cachedListProvider, true);
            // A null dungeon here only logs an error, and the labels and rewards from the previous
            // show stay.
            SelectedDifficulty(firstUnlockedDungeon);

            // Scrolls when ItemAt returns no item for the selected index or for either neighbour.
            // If firstUnlockedDungeon is null, IndexOf gives -1 and the checks use -2, -1 and 0.
            int selectedIndex = Singleton<DataRun>.Instance.dailyPlay.currentDungeons.IndexOf(firstUnlockedDungeon);
            if (dungeons.ItemAt(selectedIndex - 1) == null ||
                dungeons.ItemAt(selectedIndex) == null ||
                dungeons.ItemAt(selectedIndex + 1) == null
            )
            {
                dungeons.ScrollToIndex(selectedIndex);
            }

            var dungeonConfig = firstUnlockedDungeon == null ? null : Config.Get<ConfDungeon>(firstUnlockedDungeon.dungeon_id);
            // Leader-type icons come from the preselected dungeon only, not from later selections.
            // Sprite slots past the config's count are hidden: two types and four sprites show two
            // and hide two.
            if (dungeonConfig != null && dungeonConfig.req_leader_types != null && dungeonConfig.req_leader_types.Length > 0 && reqLeaderTypes != null && reqLeaderTypes.Length > 0)
            {
                for(int i = 0;i< reqLeaderTypes.Length; ++i)
                {
                    var sprite = reqLeaderTypes[i];
                    if (i < dungeonConfig.req_leader_types.Length)
                    {
                        sprite.SetSpriteEx(Config.heroconst.GetHeroFeatureTypeIcon(dungeonConfig.req_leader_types[i]));
                        sprite.SetActiveEx(true);
                    }
                    else
                    {
                        sprite.SetActiveEx(false);
                    }
                }
                reqLeaderGameObject.SetActiveEx(true);
            }
            else
            {
                reqLeaderGameObject.SetActiveEx(false);
            }

            // The reinforcement button appears only when the faction module is unlocked.
            factionReinforceBtn.SetActiveEx(Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FACTION));
        }

        void InitEventHandler()
        {
            // Routes list item clicks to OnClickListItem.
            listEventListener = new ListEventListener
            {
                onClickItem = OnClickListItem
            };

            changeFightTroopBtn.OnClick(OnClickChangeWarTroop);
            startFightBtn.OnClick(OnClickStartFight);
            cleanoutBtn.OnClick(OnClickCleanout);
            closeBtn.OnClick(OnClickClose);
            factionReinforceBtn.OnClick(OnClickFactionReinforce);
        }

        void OnClickListItem(ListEvent evt)
        {
            // The click payload is the item's data; anything other than a ConfDailyDungeon becomes
            // null, and SelectedDifficulty then logs an error.
            ConfDailyDungeon conf = evt.ObjectParam as ConfDailyDungeon;
            SelectedDifficulty(conf);
        }

        /// <summary>
        /// Makes conf the selection and redraws the name, required power, rewards, cost and sweep
        /// button from its dungeon config. If a selection already exists and conf is locked, it
        /// shows the lock reason, resets the toggle to the old selection and refreshes the items so
        /// the highlight moves back.
        /// </summary>
        void SelectedDifficulty(ConfDailyDungeon conf)
        {
            if (conf == null)
            {
                LogMan.Error("selectedDungeon is null !");
                return;
            }

            string descString;
            if (selectedDungeon != null && !Bean<DailyPlayMan>.Instance.IsDailyDungeonUnlocked(conf, out descString))
            {
                UIUtils.ShowSystemNormalMessage(descString);
                toggleData.data = selectedDungeon.id;
                dungeons.UpdateCurrentItems();
                return;
            }

            selectedDungeon = conf;
            // If the dungeon config is missing, the selection still changes but the panel keeps
            // showing the previous dungeon's details.
            ConfDungeon dungeonConf = Config.Get<ConfDungeon>(selectedDungeon.dungeon_id, false);
            if (dungeonConf == null)
            {
                LogMan.Warning("GUIDailyDungeonDetail's dungeon_id is invalid {0} !", selectedDungeon.dungeon_id);
                return;
            }
            dungeonNameLabel.SetTextEx(dungeonConf.name.L());
            DungeonTool.SetReqFightPowerText(fightPowerLabel, dungeonConf);

            // The award collection is disposed when the using block ends.
            using (var awards = DungeonTool.GetDungeonTotalAwards(selectedDungeon.dungeon_id))
            {
                int rewardIndex = 0;
                int rewardMoneyIndex = 0;
                for (int i = 0; i < awards.Count; i++)
                {
                    // Money and experience go to the money row unscaled. Other goods go to the
                    // reward row scaled by the VIP rate and floored, for example 5 × 1.2 = 6.0
                    // gives 6 and 3 × 1.5 = 4.5 gives 4. Awards beyond the number of icons in a
                    // row are not shown.
                    if (awards[i].type == EGoodsType.GOODS_MONEY
                        || awards[i].type == EGoodsType.GOODS_EXP)
                    {
                        if (rewardMoneyIndex < rewardIconMonies.Length)
                        {
                            rewardIconMonies[rewardMoneyIndex].SetActiveEx(true);
                            rewardIconMonies[rewardMoneyIndex].ShowEx(awards[i]);
                            rewardMoneyIndex++;
                        }
                    }
                    else
                    {
                        if (rewardIndex < rewards.Length)
                        {
                            awards[i].num = Mathf.FloorToInt(awards[i].num * vipAddBonusRate);
                            rewards[rewardIndex].SetActiveEx(true);
                            rewards[rewardIndex].ShowEx(awards[i]);
                            rewardIndex++;
                        }
                    }
                }

                // Hides unused icons so entries from an earlier selection do not stay visible.
                while (rewardMoneyIndex < rewardIconMonies.Length)
                {
                    rewardIconMonies[rewardMoneyIndex].SetActiveEx(false);
                    rewardMoneyIndex++;
                }
                while (rewardIndex < rewards.Length)
                {
                    rewards[rewardIndex].SetActiveEx(false);
                    rewardIndex++;
                }
            }

            // Only the first cost entry is shown.
            if (dungeonConf.dungeonCosts == null || dungeonConf.dungeonCosts.Length < 1)
            {
                costShow.SetActiveEx(false);
            }
            else
            {
                costShow.SetActiveEx(true);
                costShow.ShowEx(dungeonConf.dungeonCosts[0]);
            }
            // Uses the same cleanout check as OnClickCleanout to decide visibility; the reason
            // text is not used here.
            cleanoutBtn.SetActiveEx(Bean<DungeonMan>.Instance.CheckDungeonCleanoutCondition(dungeonConf, out descString));
        }

        void OnClickClose()
        {
            var cmd = this.GetCmd<Cmd>();
            Bean<UIMan>.Instance.NavigateHide(cmd.ID);
        }

        void OnClickChangeWarTroop()
        {
            // Without a selection the troop dialog still opens, through the overload that takes no
            // dungeon id.
            if (selectedDungeon == null)
            {
                LogMan.Error("GUIDailyDungeonDetail's selectedDungeon is null!");
                HeroTool.OpenSwitchWarTroopDialog(BattlePositionType.Attack, null);
                return;
            }

            HeroTool.OpenSwitchWarTroopDialog(BattlePositionType.Attack, selectedDungeon.dungeon_id, null);
        }

        void OnClickCleanout()
        {
            if (!CheckDailyDungeon())
                return;

            string descString;
            // Here the failure reason is shown to the player, unlike the visibility check in
            // SelectedDifficulty.
            if (!Bean<DungeonMan>.Instance.CheckDungeonCleanoutCondition(selectedDungeon.dungeon_id, out descString))
            {
                UIUtils.ShowSystemNormalMessage(descString);
                return;
            }

            ConfDungeon dungeonConfig = Config.Get<ConfDungeon>(selectedDungeon.dungeon_id);
            if(dungeonConfig == null)
            {
                LogMan.Warning("GUIDailyDungeonDetail's dungeon_id is invalid {0} !", selectedDungeon.dungeon_id);
                return;
            }

            // A sweep runs only when the fight power check passes. The controller is built for a
            // single run, and the result window opens from the fetch callback once the data
            // arrives.
            if (DungeonTool.JudgeFightPowerPVE(dungeonConfig))
            {
                var cleanoutCollection = new DailyDungeonCleanoutController(selectedDungeon, 1);

                cleanoutCollection.FetchData(1, () =>
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUICleanoutResultBase.Cmd(CmdID.CmdDailyDungeonCleanoutResult, cleanoutCollection));
                });
            }
        }
        void OnClickStartFight()
        {
            if (!CheckDailyDungeon())
                return;

            ConfDungeon dungeonConfig = Config.Get<ConfDungeon>(selectedDungeon.dungeon_id);
            if (dungeonConfig == null)
            {
                LogMan.Warning("GUIDailyDungeonDetail's dungeon_id is invalid {0} !", selectedDungeon.dungeon_id);
                return;
            }

            // The check is given SwtichGrowAdvice and CommitEnterDungeon as handlers; when it
            // returns true, entry is committed here at once.
            if (DungeonTool.JudgeFightPowerPVE(dungeonConfig, SwtichGrowAdvice, CommitEnterDungeon))
            {
                CommitEnterDungeon(null, null);
            }
        }

        void OnClickFactionReinforce()
        {
            if (!CheckDailyDungeon())
                return;

            FactionReinforcementTools.OpenFactionReinforceDungeonEnter(DungeonPlayType.DailyDungeon,
                selectedDungeon.dungeon_id, 0, selectedDungeon);
        }

        /// <summary>
        /// Has an event-handler signature so JudgeFightPowerPVE can take it as a callback; it reads
        /// selectedDungeon when it runs.
        /// </summary>
        void CommitEnterDungeon(object sender, EventArgs e)
        {
            Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.DailyDungeon, selectedDungeon.dungeon_id, 0, 0, selectedDungeon);
        }

        /// <summary>
        /// Opens grow advice when that module is unlocked and, once it shows, hides the dungeon
        /// main node; otherwise shows the module's locked prompt.
        /// </summary>
        void SwtichGrowAdvice(object sender, EventArgs eventArgs)
        {
            if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_GROW_ADVICE))
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIGrowAdvice.Cmd(), new UINodeEventListener
                {
                    onNodeShow = e => { Bean<UIMan>.Instance.NavigateHide(CmdID.CmdDungeonMain, null, true); }
                }, true);
            }
            else
            {
                Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(ModuleName.MODULE_NAME_GROW_ADVICE);
            }
        }

        void OnDailyPlayTimesChanged(int dailyPlayId)
        {
            var cmd = this.GetCmd<Cmd>();
            // Events for other daily plays are ignored.
            if (dailyPlayId != cmd.dailyPlayId)
                return;

            var dailyPlayConf = Config.Get<ConfDailyPlay>(cmd.dailyPlayId);
            if (dailyPlayConf == null)
            {
                LogMan.Crash("GUIDailyDungeonDetail's daily_play_id is invalid {0} !", cmd.dailyPlayId);
                return;
            }
            playTimesLabel.SetTextEx("dailydungeon_play_remaintimes".L(Bean<DailyPlayMan>.Instance.GetRemainPlayTimes(dailyPlayConf), dailyPlayConf.play_times));
        }

        /// <summary>
        /// Gate shared by fight, sweep and reinforcement. No selection or a locked dungeon fails
        /// with no message, zero remaining plays fails with a message, and the cost check decides
        /// last.
        /// </summary>
        bool CheckDailyDungeon()
        {
            if (selectedDungeon == null || !Bean<DailyPlayMan>.Instance.IsDailyDungeonUnlocked(selectedDungeon))
            {
                return false;
            }
            if (Bean<DailyPlayMan>.Instance.GetRemainPlayTimes(Config.Get<ConfDailyPlay>(selectedDungeon.daily_play_id)) <= 0)
            {
                UIUtils.ShowSystemNormalMessage("dailydungeon.play_remaintimes_zero".L());
                return false;
            }
             
            if (!DungeonTool.CheckDungeonCostIsEnough(selectedDungeon.dungeon_id))
            {
                return false;
            }
            return true;
        }
        #region 指引

        /// <summary>
        /// Stays 1f, meaning unscaled rewards, until InitUI reads a VIP rate.
        /// </summary>
        float vipAddBonusRate = 1f;

        /// <summary>
        /// Maps tutorial aliases to the fight button, the whole window or the intro area. Unknown
        /// aliases, or a missing fight button, give null; param is not used.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBattle")
            {
                if (startFightBtn != null)
                    return startFightBtn.gameObject;
            }
            else if (buttonAlias == "WholeUI")
            {
                return this.gameObject;
            }
            else if(buttonAlias == "IntroduceArea1")
            {
                return tutorialArea1;
            }
            return null;

        }
        /// <summary>
        /// Only the fight alias acts, and it goes through the same path as a player click.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBattle")
            {
                OnClickStartFight();
            }

        }
        #endregion
    }
}
