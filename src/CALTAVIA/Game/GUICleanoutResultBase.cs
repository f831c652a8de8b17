/*
 * Base window for cleanout results, run by a CleanoutController taken from the Cmd passed when the
 * window opens. RequestToDisplay leads to OnDataReady, which calls OnControllerUpdate to refresh
 * the list. _OnCleanoutSuccess then waits 0.3 seconds, or 2 after a critical run, before
 * requesting the next result, until the controller reports it is finished. Finishing updates the
 * label, buttons and grid, then reports level-ups and fight power changes. Subclasses supply the
 * list, scrolling and extra show logic through the virtual hooks.
 */
using System.Collections.Generic;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICleanoutResultBase : GUIWindow
    {
    	public UIGrid grid;

    	public Collider btnClose;
    	public Collider btnCleanoutAgain;
        public Collider btnCleanoutCompleted;

        public UILabel resultLabel;

        protected CleanoutController cleanoutController;

        /// <summary>
        /// Set when closing already ran the finish steps, so OnHide does not run them a second
        /// time.
        /// </summary>
        private bool finishedOnClose;

        protected Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }


        public class Cmd : CmdBase
        {
            public CleanoutController CleanoutController;

            public Cmd(CmdID cmdID, CleanoutController controller) : base(cmdID)
            {
                CleanoutController = controller;
            }
        }

        protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            return null;
        }

        protected override void OnShow()
        {
            base.OnShow();
            finishedOnClose = false;
            Cmd cmd = GetCmd<Cmd>();
            cleanoutController = cmd.CleanoutController;
            OnShowSub();

            RefreshGrid(false);

            OnSetResultList();
            ScrollToBottom();

            // Paired with the removal in OnHide; the two must stay balanced.
            cleanoutController.OnDataReady += OnControllerUpdate;
        }

        protected override void OnRefresh()
        {
            // Asks for a single result; further ones are requested by the wait loop in
            // _OnCleanoutSuccess.
            cleanoutController.RequestToDisplay(1);
        }

        protected override void OnHide()
        {
            // Hiding mid-cleanout still runs the finish steps, unless OnClickClose already did.
            if (!finishedOnClose && !cleanoutController.IsCleanoutFinished())
                OnCleanoutFinish();
            cleanoutController.OnDataReady -= OnControllerUpdate;
            base.OnHide();
        }

        protected virtual void OnShowSub()
        {
            
        }

        protected virtual void OnSetResultList()
        {
            
        }

        protected virtual void ScrollToBottom()
        {
        }

        protected float criticalStayTime = 2;
        protected float normalStayTime = 0.3f;

        protected virtual void OnControllerUpdate(int count)
        {
            OnSetResultList();
            ScrollToBottom();
            _OnCleanoutSuccess();
        }



        protected virtual void OnCleanoutFinish()
        {
            RefreshGrid(true);

            ProcessLevelUp();
        }

        private void ProcessLevelUp()
        {
            //检查升级
            DataRoleRun roleInfo = Singleton<DataRun>.Instance.role;
            int newLevel = roleInfo.level;
            // Level-up handling runs only when the role level rose above the oldLevel recorded by
            // the controller.
            if (cleanoutController.oldLevel < newLevel)
            {
                //升级
                int newSpirit = roleInfo.spirit;
                int newStamina = roleInfo.stamina;
                int oldSpirit = cleanoutController.oldSpirit;
                int oldStamina = cleanoutController.oldStamina;
                //需要计算旧的精力量和体力量
                List<CleanoutData> dataList = cleanoutController.DataList;
                // Subtracts one dungeon cost per result from the recorded values. For example,
                // oldSpirit 50 with three results costing 6 each gives 32, and a negative result
                // is clamped to 0 below.
                for (int i = 0; i < dataList.Count; i++)
                {
                    int dungeonCostSpiritValue = DungeonTool.GetDungeonCostSpiritValue(cleanoutController.DungeonId);
                    int dungeonCostStaminaValue = DungeonTool.GetDungeonCostStaminaValue(cleanoutController.DungeonId);
                    oldSpirit -= dungeonCostSpiritValue;
                    oldStamina -= dungeonCostStaminaValue;
                }
                if (oldSpirit < 0)
                    oldSpirit = 0;
                if (oldStamina < 0)
                    oldStamina = 0;
                Bean<RoleMan>.Instance.RoleLevelUp(new RoleLevelUpInfo()
                {
                    oldLevel = cleanoutController.oldLevel,
                    newLevel = newLevel,
                    oldSpirit = oldSpirit,
                    newSpirit = newSpirit,
                    oldStamina = oldStamina,
                    newStamina = newStamina
                });
            }

            if (GUIHeroFightPowerIndicator.Instance != null)
            {
                // Resumes the fight power animation paused by OnClickCleanoutAgain in the common
                // window, and refreshes it only if power went up.
                GUIHeroFightPowerIndicator.Instance.PauseAnim = false;
                if (cleanoutController.oldFightPower < Bean<FightPowerMan>.Instance.FightPower)
                    GUIHeroFightPowerIndicator.Instance.RefreshValue();
            }
        }


        protected virtual void OnClickClose()
        {
            if (!cleanoutController.IsCleanoutFinished())
            {
                OnCleanoutFinish();
                finishedOnClose = true;
            }
            Bean<UIMan>.Instance.NavigateHide(Command.ID);
        }

        public virtual void RefreshGrid(bool finished)
        {
            if (finished)
            {
                resultLabel.SetTextEx(Locale.L("ui_trial_cleanout_completed"));
                // The again button is shown only when the controller allows another cleanout.
                btnCleanoutAgain.SetActiveEx(cleanoutController.CanCleanoutAgain());
                if (grid != null)
                {
                    grid.SetActiveEx(true);
                    grid.Reposition();
                }
            }
            else
            {
                resultLabel.SetTextEx(Locale.L("ui_trial_cleanout_ing"));
                btnCleanoutAgain.SetActiveEx(false);

                if (grid != null)
                {
                    // While running, the grid is hidden for a single-run cleanout (RealCount 1)
                    // and shown otherwise.
                    grid.SetActiveEx(cleanoutController.RealCount != 1);
                    grid.Reposition();
                }
            }
        }

        protected void _OnCleanoutSuccess()
        {

            if (!cleanoutController.IsCleanoutFinished())
            {
                // The wait depends on the latest result: 2 seconds after a critical run, 0.3 after
                // a normal one.
                CleanoutData cd = cleanoutController.DataList.LastOrDefaultEx();
                if (cd != null && cd.isCritical)
                {
                    Bean<TimeMan>.Instance.AddWaitTimeAction(criticalStayTime, ExecuteCleanoutOnce, true);
                }
                else
                {
                    Bean<TimeMan>.Instance.AddWaitTimeAction(normalStayTime, ExecuteCleanoutOnce, true);
                }
            }
            else
            {
                OnCleanoutFinish();
            }
        }

        void ExecuteCleanoutOnce()
        {
            ExecuteCleanout(1);
        }

        private void ExecuteCleanout(int count)
        {
            // Stops a scheduled request that fires after the cleanout has already finished.
            if (cleanoutController.IsCleanoutFinished())
                return;
            cleanoutController.RequestToDisplay(count);
        }
    }
}
