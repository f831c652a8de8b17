/*
 * A window that prepares an attack on a farm area. It opens with a Cmd that names the area and an
 * optional assistant, and shows the area name, the dungeon description, the required fight power,
 * the drop items and the enemy robot troop. Every handler resolves the dungeon the same way: it
 * takes the assistant's condition_value when that assistant's condition is a dungeon finish, and
 * otherwise the area's dungeon_id. Starting the battle passes the dungeon to
 * DungeonTool.JudgeFightPowerPVE with SwtichGrowAdvice and CommitEnterDungeon as callbacks.
 * GetButton and DoTutorialStep expose the start button to tutorials.
 */
using CALTAVIA.Game;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA
{
    public class GUIFarmAttackPrepare : GUIWindow
    {
        /// <summary>
        /// This is the open command. areaId selects the farm area; assistantId, when above zero,
        /// selects an assistant whose dungeon-finish condition can replace the area's dungeon.
        /// </summary>
        public class Cmd : CmdBase
        {
            public int areaId;
            public int assistantId;
            public Cmd(int areaId, int assistantId, CmdID cmd = CmdID.CmdFarmAttackPrepare) : base(cmd)
            {
                this.areaId = areaId;
                this.assistantId = assistantId;
            }
        }

        public UIUnifiedIcon[] itemRewards;
        public GameObject btnBattleStart;
        public UILabel farmName;
        public UILabel desc;
        public UILabel battlePoint;
        public GameObject btnClose;
        public GameObject btnChangeTroop;
        public UIUnifiedIcon[] enemyTroops;

        protected override void OnInit()
        {
            base.OnInit();
            // Each handler reads the Cmd at click time rather than capturing it here.
            UIEventUtils.OnClick(btnBattleStart, OnBattleStartClicked);
            UIEventUtils.OnClick(btnClose, OnCloseClicked);
            UIEventUtils.OnClick(btnChangeTroop, OnChangeTroopClicked);
        }

        private void OnChangeTroopClicked()
        {
            var cmd = GetCmd<Cmd>();
            if(null != cmd)
            {
                // This reads the area config directly, whereas the other handlers go through
                // FarmMan's area data.
                var farmConf = Config.Get<ConfFarmArea>(cmd.areaId);
                var dungeonId = 0;
                // Here an assistant's condition_value is taken as the dungeon id only when its
                // condition_type is a dungeon finish.
                if (cmd.assistantId > 0)
                {
                    var assist = farmConf.GetAssistant(cmd.assistantId);
                    if (assist != null && assist.condition_type == ConfFarmArea.AssistantConditionType.ACT_DUNGEON_FINISH)
                        dungeonId = assist.condition_value;
                }
                // The fallback applies when there is no assistant, the assistant is not found, its
                // condition is of another type, or its condition_value is zero or negative.
                if (!(dungeonId > 0))
                    dungeonId = farmConf.dungeon_id;
                HeroTool.OpenSwitchWarTroopDialog(BattlePositionType.Attack, dungeonId);  // 农场切换英雄 暂时和世界保持一致
            }
        }

        private void OnCloseClicked()
        {
            Finish();
        }

        protected override void OnShow()
        {
            base.OnShow();
            var cmd = GetCmd<Cmd>();
            if (null != cmd)
            {
                var farmAreaData = Bean<FarmMan>.Instance.GetFarmAreaData(cmd.areaId);
                if (null != farmAreaData)
                {
                    int dungeonId = 0;
                    int robotId = 0;
                    // The robot id comes from the assistant only under the same dungeon-finish
                    // condition, and each id falls back to the area value on its own when it is
                    // not positive.
                    if (cmd.assistantId > 0)
                    {
                        var assist = farmAreaData.Conf.GetAssistant(cmd.assistantId);
                        if (assist != null && assist.condition_type == ConfFarmArea.AssistantConditionType.ACT_DUNGEON_FINISH)
                        {
                            dungeonId = assist.condition_value;
                            robotId = assist.robot_id;
                        }
                    }
                    if (!(dungeonId > 0))
                        dungeonId = farmAreaData.Conf.dungeon_id;
                    if (!(robotId > 0))
                        robotId = farmAreaData.Conf.robot_id;
                    var dungeonConf = Config.Get<ConfDungeon>(dungeonId);
                    if (dungeonConf != null)
                    {
                        farmName.SetTextEx(farmAreaData.Conf.AreaName);
                        desc.SetTextEx(Locale.L(dungeonConf.desc));
                        DungeonTool.SetReqFightPowerText(battlePoint, dungeonConf);
                        // Slots past the dungeon's drop list are hidden; for example, 4 slots and
                        // 2 drops show slots 0 and 1 and hide slots 2 and 3.
                        for (int i = 0; i < itemRewards.Length; i++)
                        {
                            if (i < dungeonConf.display_drop_items.Length)
                            {
                                itemRewards[i].SetActiveEx(true);
                                itemRewards[i].ShowEx(dungeonConf.display_drop_items[i]);
                            }
                            else
                            {
                                itemRewards[i].SetActiveEx(false);
                            }
                        }
                        var robotConf = Config.Get<ConfRobotMain>(robotId);
                        if (robotConf == null)
                        {
                            LogMan.Crash("@策划，世界探险机器人配置错误{0}无法找到main配置", robotId);
                        }
                        var robotTroopConf = Config.Get<ConfRobotTroop>(robotConf.troop_id);
                        if (robotTroopConf == null)
                        {
                            LogMan.Crash("@策划，世界探险机器人配置错误{0}无法找到troop配置", robotConf.troop_id);
                        }
                        // The troop is built from the first main hero career id in the robot troop
                        // config.
                        var robotData = RobotTools.GetRobotTroop(robotId, robotTroopConf.mainHeroCareerIds[0]);
                        // robotData is indexed by icon slot, so it needs at least as many entries
                        // as enemyTroops has.
                        for (int i = 0, length = enemyTroops.Length; i < length; i++)
                        {
                            enemyTroops[i].Show(robotData[i]);
                        }
                    }
                    else
                    {
                        LogMan.Crash("the dungeon is can not be found" + dungeonId);
                    }
                }
                else
                {
                    // The window closes when the area has no data.
                    Finish();
                }
            }
            // This runs whether or not the Cmd resolved, so a tutorial waiting on this panel event
            // can move on.
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelFarmPrepareShow");
        }

        private void OnBattleStartClicked()
        {
            var cmd = GetCmd<Cmd>();
            if (null != cmd)
            {
                var farmAreaData = Bean<FarmMan>.Instance.GetFarmAreaData(cmd.areaId);
                if (null != farmAreaData)
                {
                    var dungeonId = 0;
                    if (cmd.assistantId > 0)
                    {
                        var assist = farmAreaData.Conf.GetAssistant(cmd.assistantId);
                        if (assist != null && assist.condition_type == ConfFarmArea.AssistantConditionType.ACT_DUNGEON_FINISH)
                        {
                            dungeonId = assist.condition_value;
                        }
                    }
                    if (!(dungeonId > 0))
                        dungeonId = farmAreaData.Conf.dungeon_id;
                    var dungeonData = Config.Get<ConfDungeon>(dungeonId);
                    if (dungeonData != null)
                    {
                        // CommitEnterDungeon is both passed as a callback and called directly when
                        // the check returns true; it gets null sender and args because it reads
                        // neither.
                        if (DungeonTool.JudgeFightPowerPVE(dungeonData, SwtichGrowAdvice, CommitEnterDungeon))
                            CommitEnterDungeon(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// The dungeon is resolved again from the Cmd instead of being passed in, so this method
        /// fits the event-callback signature.
        /// </summary>
        private void CommitEnterDungeon(object sender, System.EventArgs e)
        {
            var cmd = GetCmd<Cmd>();
            if (null != cmd)
            {
                var farmAreaData = Bean<FarmMan>.Instance.GetFarmAreaData(cmd.areaId);
                if (null != farmAreaData)
                {
                    var dungeonId = 0;
                    if (cmd.assistantId > 0)
                    {
                        var assist = farmAreaData.Conf.GetAssistant(cmd.assistantId);
                        if (assist != null && assist.condition_type == ConfFarmArea.AssistantConditionType.ACT_DUNGEON_FINISH)
                        {
                            dungeonId = assist.condition_value;
                        }
                    }
                    if (!(dungeonId > 0))
                        dungeonId = farmAreaData.Conf.dungeon_id;
                    // The entry is committed as a FarmUnlock play, with the farm area's id as the
                    // last argument.
                    Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.FarmUnlock, dungeonId, 0, 0, farmAreaData.id);
                }
            }
        }

        /// <summary>
        /// When growth advice is unlocked, this navigates to it and hides the dungeon main UI once
        /// the advice node shows; otherwise it shows the module's locked prompt.
        /// </summary>
        private void SwtichGrowAdvice(object sender, System.EventArgs eventArgs)
        {
            if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_GROW_ADVICE))
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIGrowAdvice.Cmd(), new UINodeEventListener
                {
                    onNodeShow = (e) =>
                    {
                        Bean<UIMan>.Instance.NavigateHide(CmdID.CmdDungeonMain);
                    }
                });

            }
            else
            {
                Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(ModuleName.MODULE_NAME_GROW_ADVICE);
            }
        }

        /// <summary>
        /// Tutorial aliases map to the start button or the whole window; any other alias gives
        /// null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBtnBattleStart")
            {
                return btnBattleStart;
            }
            else if (buttonAlias == "WholeUI")
            {
                return base.gameObject;
            }
            return null;
        }

        /// <summary>
        /// Only the start-button alias does anything, and it runs the same path as a real click.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBtnBattleStart")
            {
                OnBattleStartClicked();
            }
        }
    }
}
