/*
 * Shows a summary of the role being created (gender, career and voice bag name) and submits it.
 * Confirm logs in if the user already has a role; otherwise it sends a create request built from
 * the model's data. A success event then starts login, and a failure lets Confirm send again. The
 * user manager's events are subscribed on show and removed on hide, so results only reach a
 * visible window. Cancel hides this window and moves the navigator back one step.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICreateRoleConfirm : GUIWindow
    {

        public UILabel gender;
        public UILabel character;
        public UILabel career;
        public Collider btnConfirm;
        public Collider btnCancel;

        /// <summary>
        /// Blocks a second create request while one is pending. Only the failure event sets it back
        /// to true.
        /// </summary>
        private bool needCommit = true;

        private Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnInit()
        {
            btnConfirm.OnClick(OnConfirm);
            btnCancel.OnClick(OnCancel);
            base.OnInit();
        }

        protected override void OnShow()
        {
            // Command.model must be set before showing, because OnShow and OnRefresh read it
            // without a check.
            Command.model.NextCameraTrg = CreateRoleModel.CameraTrg.Confirm;
            MessengerOperator(true);
            base.OnShow();
        }


        protected override void OnHide()
        {
            MessengerOperator(false);
            base.OnHide();
        }

        protected override void OnRefresh()
        {
            // Any gender other than male shows the female label.
            if (Gender.GENDERTYPE_MALE == Command.model.GetModelData().Gender)
            {
                gender.SetTextEx(Locale.L("rolecareer_gender_male"));
            }
            else
            {
                gender.SetTextEx(Locale.L("rolecareer_gender_female"));
            }


            career.SetTextEx(Locale.L(Command.model.GetModelData().ConfCareer.name));
            character.SetTextEx(Locale.L(Command.model.GetModelData().confVoiceBag.name));

            base.OnRefresh();
        }

        private void OnConfirm()
        {
            CreateRoleAndLogin();
        }

        private void OnCancel()
        {
            Bean<UIMan>.Instance.NavigateHide(Command);
            Bean<UIMan>.Instance.UpdateCmd<GUICreateRoleNavigator.Cmd>(CmdID.CmdCreateRoleNavigator,
            naviCmd =>
            {
                naviCmd.step--;
            });
        }

        private void CreateRoleAndLogin()
        {
            // When the user already has a role, confirming skips creation and goes straight to
            // login.
            if (Bean<UserMan>.Instance.HasRole())
            {
                Bean<UserMan>.Instance.CommitRoleLogin();
            }
            else
            {
                if (!needCommit) return;
                needCommit = false;

                CreateRoleModel.ModelData data = Command.model.GetModelData();
                // Sends the career id, gender, hair id, hair color index, face id and voice bag
                // index taken from ModelData.
                Bean<UserMan>.Instance.CommitRoleCreate("", data.ConfCareer.id, (int)data.Gender, data.confHair.id, data.hairColorId, data.confFace.id
                    , data.voicebagIndex);
            }
        }
        #region messenger operations


        private void OnRoleCreateSuccess(long roleid)
        {
            // Marks the role as new before logging in with it.
            Bean<UserMan>.Instance.isNewRole = true;
            Bean<UserMan>.Instance.CommitRoleLogin();
        }

        private void OnRoleCreateFailed(RejectReason reason)
        {
            needCommit = true;
        }

        private void OnRoleLoginSuccess(NetRoleData data)
        {
        }



        /// <summary>
        /// True adds the three handlers and false removes them, called from OnShow and OnHide
        /// respectively.
        /// </summary>
        private void MessengerOperator(bool addOrRemove)
        {
            if (addOrRemove)
            {
                Bean<UserMan>.Instance.OnRoleCreateSuccess += this.OnRoleCreateSuccess;
                Bean<UserMan>.Instance.OnRoleCreateFailed += this.OnRoleCreateFailed;
                Bean<UserMan>.Instance.OnRoleLoginSuccess += this.OnRoleLoginSuccess;
            }
            else
            {
                Bean<UserMan>.Instance.OnRoleCreateSuccess -= this.OnRoleCreateSuccess;
                Bean<UserMan>.Instance.OnRoleCreateFailed -= this.OnRoleCreateFailed;
                Bean<UserMan>.Instance.OnRoleLoginSuccess -= this.OnRoleLoginSuccess;
            }
        }
        #endregion

        public class Cmd : CmdBase
        {
            public CreateRoleModel model { get; set; }

            public Cmd() : base(CmdID.CmdCreateRoleConfirm) { }
        }

    }
}
