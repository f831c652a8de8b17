/*
 * Runs the in-fight pause menu with continue, exit, settings and restart buttons. Enabling the
 * window pauses the game when the current dungeon allows pausing and otherwise hides the fight
 * main window. Disabling it ends the pause under the same check, and OnHide shows the fight main
 * window again unless exit was chosen or the game is in the battle result state. Exit ends the
 * battle in a way picked by the current stage type.
 */
namespace CALTAVIA.Game
{
    using Client;
    using Fight;
    using Unity;
    using UnityEngine;

    public class GUIFightPause : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdFightPause)
            {
            }
        }

        public UITransformStatus status;
        public GameObject btnExit;
        public GameObject btnContinue;
        public GameObject btnSetting;
        public GameObject btnRestart;

        protected override void OnInit()
        {
            btnContinue.OnClick(_OnClick_Continue);
            btnExit.OnClick(_OnClick_Exit);
            btnSetting.OnClick(OnClickSetting);
            btnRestart.OnClick(_OnClickRestart);
        }

        protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            return null;
        }

        void OnEnable()
        {
            if (StageManager.Instance.CanPauseDungeon())
                Singleton<Game>.Instance.Pause();
            else
            {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdFightMain);
            }
        }

        void OnDisable()
        {
            if (StageManager.Instance.CanPauseDungeon())
                Singleton<Game>.Instance.StopPause();
        }

        /// <summary>
        /// Set by the exit button so OnHide does not bring the fight main window back while
        /// leaving.
        /// </summary>
        private bool _isExit;

        protected override void OnShow()
        {
            _isExit = false;
            status.SetStatus(StageManager.Instance.IsTower() ? "tower" : "default" ,true);
            btnExit.SetActiveEx(!HideBtnExit());
        }

        /// <summary>
        /// Checks run in order: a long-process fake dungeon always hides exit, a finished dungeon
        /// shows it, and the long-process newbie 2, prologue 1 and short-process newbie 1 dungeons
        /// hide it only until they are finished.
        /// </summary>
        private bool HideBtnExit()
        {
            var dungeonID = StageManager.Instance.CurrentDungeonID;
            var checker = Config.rolecreateprocess;
            if (checker.IsLongProcessFakeDungeon(dungeonID))
                return true;

            if (Bean<DungeonMan>.Instance.IsFinished(dungeonID))
                return false;

            if (checker.IsLongProcessNewBieDungeon2(dungeonID) || checker.IsPrologueDungeon1(dungeonID) || checker.IsShortProcessNewBieDungeon1(dungeonID))
                return true;

            return false;
        }

        /// <summary>
        /// Restoring fight main matters only when OnEnable hid it, which happens when the dungeon
        /// cannot be paused.
        /// </summary>
        protected override void OnHide()
        {
            if (StageManager.Instance.CanPauseDungeon())
            {

            }
            else if (!_isExit && Singleton<Game>.Instance.GetFSMState() != GameFSMStateType.BattleResult)
            {
                UIPreloader.ShowTemporaryCmdid(CmdID.CmdFightMain);
            }       
        }

        /// <summary>
        /// The back action behaves exactly like Continue.
        /// </summary>
        public override void OnClickLockBack()
        {
            _OnClick_Continue();
        }

        void _OnClick_Continue()
        {
            Finish();
            Singleton<Game>.Instance.StopPause();
        }

        void _OnClick_Exit()
        {
            if (!Singleton<Game>.Instance.IsInBattle())
                return;
               
            // Set before Finish so that an OnHide run by hiding already sees the exit.
            _isExit = true;
            Singleton<Game>.Instance.StopPause();
            Finish();

            // The coop test excludes boss battles, which settle further down with the Leave
            // settlement type; stage types matched by no branch end the battle with
            // NotifyBattleComplete(false, false).
            if (StageManager.Instance.IsCoopBattle() && !StageManager.Instance.IsCoopBossBattle())
            {
                Bean<CoopBattleMan>.Instance.DoCoopDungeonLeave();
            }
            else if (StageManager.Instance.IsFactionRoutine())
                StageManager.Instance.NotifyBattleComplete(true, true);
            else if (StageManager.Instance.IsCoopBossBattle())
            {
                Bean<CoopBattleMan>.Instance.CommitWorldBossBattleGetReward(CoopBattleMan.WorldBossSettlementType.Leave);
            }
            else if (StageManager.Instance.IsPeakFight())
            {
                GamePeakArenaState.Current.Input(PeakArenaFSMEvent.QuitFight);
            }
            else
                StageManager.Instance.NotifyBattleComplete(false, false);
        }

        void OnClickSetting()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUISetting.Cmd(true));
        }

        void _OnClickRestart()
        {
            if (!Singleton<Game>.Instance.IsInBattle())
                return;
            Bean<GameStageManager>.Instance.RestartDungeon();
        }
    }
}
