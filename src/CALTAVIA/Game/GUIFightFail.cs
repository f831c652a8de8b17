/*
 * Runs the battle-failure window. On refresh it shows the previous dungeon's name and a failure
 * reason chosen from the current stage's fail type. Every button ends in Finish: exit, return and
 * lock-back close it at once, while grow-advice first checks that its module is unlocked and
 * records an exit operator. Hiding the window finishes any animation controllers playing the
 * template from its Cmd, then calls ExitBattle on the game. Leaving this window by any route
 * therefore also leaves the battle.
 */
namespace CALTAVIA.Game
{
    using Anim;
    using Anim.Config;
    using CALTAVIA.Fight;
    using CALTAVIA.Unity;
    using System;
    using System.Collections.Generic;
    using Unique;
    using UnityEngine;

    public class GUIFightFail : GUIWindow
    {
        /// <summary>
        /// Locale key for the error message shown when the grow-advice module is still locked.
        /// </summary>
        private const string growAdviceNotOpenStr = "ui.fight.grow.advice.not.open";

        public GameObject btnExit;
        public GameObject btnGoToHero;
        public GameObject btnGoToMagicStone;
        public GameObject btnReturn;
        public Collider growAdviceBtn;
        public UILabel dungeonName;
        public UILabel lbFailType;
        public UILabel lbGrowAdvice;
        public Animation showAnim;

        public Cmd Command =>
            base.GetCmd<Cmd>();

        protected override void OnInit()
        {
            this.InitEventHandler();
            this.lbGrowAdvice.SetTextEx(Locale.L("ui.stage.fail.grow.advice"));
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            // The name is set only when a previous dungeon record exists and its config is found;
            // otherwise the label keeps the text it already had.
            if (Singleton<DataRun>.Instance.dungeons.preDungeon != null)
            {
                ConfDungeon dungeon = Config.Get<ConfDungeon>(Singleton<DataRun>.Instance.dungeons.preDungeon.id, true);
                if (dungeon != null)
                {
                    this.dungeonName.SetTextEx(Locale.L(dungeon.name));
                }
            }
            // Only NormalFail and TimeOut have a reason text; any other fail type leaves
            // lbFailType unchanged.
            if (StageManager.Instance.CurrentStageData.StageFailType == global::Client.Stages.FailType.NormalFail)
            {
                this.lbFailType.SetLocalTextEx("ui.stage.fail.dead");
            }
            else if (StageManager.Instance.CurrentStageData.StageFailType == global::Client.Stages.FailType.TimeOut)
            {
                this.lbFailType.SetLocalTextEx("ui.stage.fail.time");
            }
        }

        protected void EndAnimAndFinish()
        {
            // The template comes from the Cmd; the parameterless Cmd leaves it null, and then
            // nothing is stopped.
            AnimTemplate template = this.Command.template;
            if (template != null)
            {
                // Every controller now playing this template id is finished, so none of them keeps
                // running after the window is gone.
                List<AnimController> playingControllers = AnimManager.Instance.GetPlayingControllers(template.id);
                int index = 0;
                while (index < playingControllers.Count)
                {
                    playingControllers[index].Finish();
                    index++;
                }
            }
        }

        private void InitEventHandler()
        {
            this.btnExit.OnClick(new Action(this.OnClickExit));
            this.btnGoToHero.OnClick(new Action(this.OnClickGoToHero));
            this.btnGoToMagicStone.OnClick(new Action(this.OnClickGoToMagicStone));
            this.btnReturn.OnClick(new Action(this.OnClickExit));
            this.growAdviceBtn.OnClick(new Action(this.OnClickGoGrowAdvice));
        }

        private void OnClickGoGrowAdvice()
        {
            if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_GROW_ADVICE))
            {
                // GrowAdvice is stored as the dungeon exit operator before Finish, so code that
                // reads it on exit can see where the player asked to go.
                Singleton<DataRun>.Instance.dungeons.exitOperator = DungeonExitOperator.GrowAdvice;
                base.Finish(null, true);
            }
            else
            {
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L(growAdviceNotOpenStr));
            }
        }

        protected override void OnHide()
        {
            base.OnHide();
            this.EndAnimAndFinish();
            // The battle is left only after the window's animations have been finished.
            Singleton<CALTAVIA.Game.Game>.Instance.ExitBattle();
        }

        /// <summary>
        /// The lock-back action behaves exactly like the exit button.
        /// </summary>
        public override void OnClickLockBack()
        {
            this.OnClickExit();
        }

        private void OnClickExit()
        {
            base.Finish(null, true);
        }

        private void OnClickGoToHero()
        {
        }

        private void OnClickGoToMagicStone()
        {
        }

        public class Cmd : CmdBase
        {
            /// <summary>
            /// Template whose playing controllers are finished when the window hides; it is null
            /// when the parameterless constructor is used.
            /// </summary>
            public readonly AnimTemplate template;

            public Cmd() : base(CmdID.CmdFightFail)
            {
            }

            public Cmd(AnimTemplate template, string parameter) : base(CmdID.CmdFightFail)
            {
                this.template = template;
            }
        }
    }
}
