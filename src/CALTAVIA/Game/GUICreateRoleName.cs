/*
 * Lets the player name a newly created role. The input starts grey with a localized placeholder
 * and turns white on the first edit. Unless config switches random names off, a random name
 * matching the role's sex is filled in on show, by the name button and when new names arrive. OK
 * checks the text with two validators and sends a rename request, and needCommit blocks further
 * requests until a failed result comes back.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICreateRoleName : GUIWindow
    {
        public UIInput inputName;
        public Collider btnOK;
        public Collider btnName;

        private Gender currentGender = Gender.GENDERTYPE_NONE;
        private RandomNameMan randomNameMan;
        private bool needCommit = true;

        private Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnInit()
        {
            base.OnInit();
            randomNameMan = Bean<RandomNameMan>.Instance;

            btnOK.OnClick(OnClickOK);
            // When config shields random names, the button is hidden and gets no click handler.
            // OnShow checks the same flag before filling a name.
            bool isUnRandom = AppConfig.functionswitchconst.shield_randomname;
            if (isUnRandom)
            {
                btnName.SetActiveEx(false);
                return;
            }
            btnName.SetActiveEx(true);
            btnName.OnClick(this.OnRandomName);

        }
        protected override void OnShow()
        {
            base.OnShow();

            inputName.defaultText = Locale.L("ui.default.name");
            inputName.label.SetColorEx(Color.grey);
            // OnShow adds a new delegate each time, so OnHide clears the list to keep handlers
            // from piling up.
            inputName.onChange.Add(new EventDelegate(ColorChange));

            Bean<RandomNameMan>.Instance.OnRandomNamesCome += this.OnRandomNameCome;
            Bean<UserMan>.Instance.onRoleRenameReturn += OnRoleRenameReturn;
            // Gender is read from the current role on every show and picks male or female random
            // names.
            currentGender = Bean<RoleMan>.Instance.GetRole().sex;

            Bean<UIMan>.Instance.UpdateCmd<GUIAnim.Cmd>(CmdID.CmdAnim, cmd => cmd.SetSkipEnable(null));

            bool isUnRandom = AppConfig.functionswitchconst.shield_randomname;
            if (!isUnRandom)
            {
                this.OnRandomName();
            }

        }

        protected override void OnHide()
        {
            base.OnHide();
            Bean<RandomNameMan>.Instance.OnRandomNamesCome -= this.OnRandomNameCome;
            Bean<UserMan>.Instance.onRoleRenameReturn -= OnRoleRenameReturn;
            inputName.onChange.Clear();
        }

        private void OnRandomName()
        {
            var name = randomNameMan.GetRandomName(currentGender == Gender.GENDERTYPE_MALE);
            if (string.IsNullOrEmpty(name)) return;
            inputName.SetTextEx(name);
        }

        private void OnRandomNameCome()
        {
            // Runs when the name manager raises OnRandomNamesCome. An empty result leaves the
            // input unchanged.
            var name = randomNameMan.GetRandomName(currentGender == Gender.GENDERTYPE_MALE, false);
            if (string.IsNullOrEmpty(name)) return;
            inputName.SetTextEx(name);
        }

        private void OnRoleRenameReturn(bool success, string name)
        {
            // Only a failed result re-enables OK. After a success needCommit stays false.
            if (!success) needCommit = true;

            if (success && Bean<SDKMan>.Instance.IsKorea())
            {
                FFAdjustHelper.TrackEvent("select_name");
            }
        }

        private void OnClickOK()
        {

            if(!needCommit)return;

             string name = inputName.value;
            // An invalid name returns before needCommit is cleared, so the player can edit and
            // retry.
            if (!NameValidationTools.IsRoleNameValid (name))return;
            if (!NameValidator.validate(name,true))return;

            Bean<UserMan>.Instance.CommitRoleRename(name);
            needCommit = false;
        }


        private void ColorChange()
        {
            // Checks the color first, so white is set only once rather than on every keystroke.
            if (this.inputName.label.color != Color.white)
            {
                inputName.label.SetColorEx(Color.white);
            }
        }

        


        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdCreateRoleName) { }
        }
    }
}
