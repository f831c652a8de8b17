/*
 * Drives the Prev and Next buttons of the create-role wizard across three steps: vocation,
 * appearance and confirm. Command.step holds the current step, and stepCmds maps each step to the
 * command that is shown for it. Next and Prev call UIMan.NavigateShow and NavigateHide and copy
 * the step into the role model. The confirm entry starts as null and is filled once the role model
 * reports that it has loaded through GUICreateRoleModel.Cmd.onModelLoaded, which OnShow installs.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICreateRoleNavigator : GUIWindow
    {
        /// <summary>
        /// 上一步
        /// </summary>
        public Collider btnPrev;
        /// <summary>
        /// 下一步
        /// </summary>
        public Collider btnNext;
        public UILabel  labelNext;
        /// <summary>
        /// Set only through OnRoleModelLoaded, and it stays null until a model arrives, which is
        /// why every use checks it.
        /// </summary>
        private CreateRoleModel     roleModel;

        protected override void OnInit ()
        {
            base.OnInit ();

            btnPrev.OnClick (this.OnClickPrev);
            btnNext.OnClick (this.OnClickNext);
        }

        protected override void OnShow ()
        {
            base.OnShow ();
            // Assigning onModelLoaded replaces any callback set there before, such as the one
            // GUICreateRoleVocation installs in its own OnShow.
            UIMan.Instance.UpdateCmd<GUICreateRoleModel.Cmd> (cmd => cmd.onModelLoaded = this.OnRoleModelLoaded);
        }

        private void OnRoleModelLoaded (CreateRoleModel model)
        {
            if (model != null) {
                roleModel = model;
                // 这是设到父GUICreateRoleModel.Cmd.onModelLoaded里的.由它控制
                stepCmds [2] = new GUICreateRoleConfirm.Cmd {
                    model = roleModel
                };

                // The returned model data is not used here.
                model.GetModelData ();
            }
        }

        public Cmd Command { get { return GetCmd<Cmd> (); } }

        public void SetBtnState (bool enable)
        {
            btnPrev.SetActiveEx (enable);
            btnNext.SetActiveEx (enable);
        }

        public class Cmd : CmdBase
        {
            public const int StepVocation = 0;
            public const int StepAppearance = 1;
            public const int StepConfirm = 2;

            /// <summary>
            /// Starts at StepVocation (0), and only the click handlers below move it, by one step
            /// at a time.
            /// </summary>
            public int step = StepVocation;

            public Cmd () : base (CmdID.CmdCreateRoleNavigator)
            {
            }
        }

        #region 导航逻辑

        /// <summary>
        /// The keys 0..2 bound the navigation, because ContainsKey(step ± 1) fails outside that
        /// range. stepCmds[2] stays null until OnRoleModelLoaded replaces it.
        /// </summary>
        private readonly Dictionary<int, CmdBase> stepCmds = new Dictionary<int, CmdBase> {
            [Cmd.StepVocation] = new GUICreateRoleVocation.Cmd (),
            [Cmd.StepAppearance] = new GUICreateRoleAppearance.Cmd (),
            [Cmd.StepConfirm] = null
        };

        protected override void OnRefresh ()
        {
            // Prev shows only on step 1, because step 0 has nothing before it and step 2 hides
            // both buttons. Next shows on steps 0 and 1, so at step 1 both buttons show and at
            // step 2 neither does.
            btnPrev.SetActiveEx (Command.step > Cmd.StepVocation && Command.step < Cmd.StepConfirm);
            btnNext.SetActiveEx (Command.step < Cmd.StepConfirm);
        }

        private void OnClickPrev ()
        {
            // The model can refuse to go back, and then the click does nothing at all.
            if (roleModel != null && !roleModel.CheckPrevBtnClickable ())
                return;

            // The current step's command is hidden before the decrement, because the key is read
            // from Command.step. For example, from step 1 the appearance command is hidden and the
            // step becomes 0.
            if (stepCmds.ContainsKey (Command.step - 1)) {
                UIMan.Instance.NavigateHide (stepCmds [Command.step]);
                --Command.step;
                if (roleModel != null)
                    roleModel.NavigationStep = Command.step;
                this.OnRefresh ();
            }

            // This check runs after any decrement, so it also runs when Prev is pressed at step 0
            // (for example through OnClickLockBack), and the face, hair and rotation are reset
            // again.
            if (Command.step == Cmd.StepVocation) {
                if (roleModel != null) {
                    roleModel.ResetFaceAndHair ();
                    roleModel.ResetRotation ();
                }

            }
        }

        private void OnClickNext ()
        {

            // The step is raised first and then the new step's command is shown; at step 2,
            // ContainsKey(3) is false and nothing changes.
            if (stepCmds.ContainsKey (Command.step + 1)) {
                ++Command.step;
                if (roleModel != null)
                    roleModel.NavigationStep = Command.step;
                UIMan.Instance.NavigateShow (stepCmds [Command.step]);
                this.OnRefresh ();
            }

            // This runs both on arriving at step 1 and when the step was already 1 and could not
            // move, so ShowCurrentRole may be called again.
            if (Command.step == Cmd.StepAppearance)
            {
                if (roleModel != null) {
                    roleModel.ShowCurrentRole ();
                }
            }
        }

        /// <summary>
        /// The locked back action behaves exactly like Prev, including the model's veto.
        /// </summary>
        public override void OnClickLockBack ()
        {
            this.OnClickPrev ();
        }

        #endregion // 导航逻辑
    }
}
