/*
 * Lets the player bind a phone number in two network round trips. Requesting a captcha checks the
 * number, sends TaskRequestCaptcha and, on acceptance, disables the request button behind a
 * cooldown countdown until OnReachCountDownDue restores it. Binding checks the captcha length,
 * sends TaskMobilePhoneBind and, on acceptance, applies any award, stores the number, calls the
 * opener's refresh action carried by Cmd, and closes.
 */
using CALTAVIA.Unity;
using System;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICellphoneBindValidate : GUIWindow
    {

        /// <summary>
        /// The refresh action in this command is invoked after a successful bind so the window that
        /// opened this one can redraw.
        /// </summary>
        private Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        public UIInput inputPhoneNumber;
        public UIInput inputCaptcha;
        public Collider getCaptchaBtn;
        public UIButton bindBtn;
        public Collider closeBtn;
        public UILabel getCaptchaLabel;
        public GUICountdownLabel getCaptchaCountDown;

        protected override void OnInit()
        {
            UIEventUtils.OnClick(getCaptchaBtn, OnGetCaptchaBtnClick);
            UIEventUtils.OnClick(bindBtn, OnBindBtnClick);
            UIEventUtils.OnClick(closeBtn, OnCloseBtnClick);
        }

        protected override void OnShow()
        {
            inputPhoneNumber.defaultText = Locale.L("ui.cellphone.bind.default.input");
            inputCaptcha.defaultText = Locale.L("ui.cellphone.bind.default.captcha.input");

            // Both inputs use a number pad and NGUI integer validation, so typed text is limited
            // to integer input before the length checks run.
            inputPhoneNumber.keyboardType = UIInput.KeyboardType.NumberPad;
            inputPhoneNumber.validation = UIInput.Validation.Integer;
            inputCaptcha.keyboardType = UIInput.KeyboardType.NumberPad;
            inputCaptcha.validation = UIInput.Validation.Integer;
            // Subscribed here and removed in OnHide so repeated show and hide cycles do not stack
            // duplicate handlers.
            getCaptchaCountDown.TimeDue += OnReachCountDownDue;
        }

        protected override void OnHide()
        {
            getCaptchaCountDown.TimeDue -= OnReachCountDownDue;
        }

        private void OnBindBtnClick()
        {
            if (IsCaptchaValid(inputCaptcha.value))
            {
                CommitPhoneBind();
            }
            else
            {
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui.cellphone.bind.wrong.captcha.tip"));
            }
        }

        private void OnGetCaptchaBtnClick() {
            if(IsPhoneNumberValid(inputPhoneNumber.value)) {
                CommitGetCaptcha();
            }
        }

        private bool IsPhoneNumberValid(string number) {
            // Accepts exactly 11 characters beginning with '1': "13812345678" passes, while
            // "1381234567" (10 characters) or "23812345678" shows the invalid-number message and
            // returns false.
            if (number.Length != 11 || number[0] != '1')
            {
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui.cellphone.bind.invalid.number"));
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Only the length is tested: "123456" is valid and "12345" is not. Unlike the phone check
        /// it shows no message itself, leaving that to OnBindBtnClick.
        /// </summary>
        private bool IsCaptchaValid(string captchaStr) {
            if(captchaStr.Length == 6) {
                return true;
            }else {
                return false;
            }
        }

        private void CommitGetCaptcha() {
            var task = new TaskRequestCaptcha(inputPhoneNumber.value);
            task.OnFinish(RecvCaptcha);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }
            
        private void CommitPhoneBind() {
            var task = new TaskMobilePhoneBind(inputPhoneNumber.value, int.Parse(inputCaptcha.value));
            task.OnFinish(RecvMobilePhoneBindAward);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void RecvMobilePhoneBindAward(NetworkTask t)
        {
            var task = t as TaskMobilePhoneBind;
            // A rejected task, or a task of another type, leaves the window open and unchanged.
            if (null != task && task.IsAccpeted)
            {
                var realtask = task.GetResult() as TaskMobilePhoneBind.Result;
                if (null != realtask)
                {
                    // Tracking starts before the award is synced into item data, and the stop
                    // event is broadcast after, so the award change falls between them.
                    Bean<TrackerMan>.Instance.StartTrack();
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(realtask.gAward);
                    Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE, false);
                }
                // These steps run whenever the bind is accepted, even if no Result object came
                // back: the phone number is stored, the opener refreshes, welfare listeners are
                // notified and the window closes.
                Bean<RoleMan>.Instance.SetPhoneNumber(inputPhoneNumber.value);
                Command.refresh();
                Bean<ActivityMan>.Instance.BroadCastChangeEventInWelfare();
                Finish();
            }
        }

        private void RecvCaptcha(NetworkTask t) {
            var task = t as TaskRequestCaptcha;
            if (null != task && task.IsAccpeted) {
                // The static label is swapped for the countdown, and the button stays disabled
                // until OnReachCountDownDue restores both.
                getCaptchaCountDown.SetActiveEx(true);
                getCaptchaLabel.SetActiveEx(false);
                // An existing LabelCountdownTextCustomizer is kept, so the customizer is created
                // only on the first accepted request.
                var labelCustomizer = getCaptchaCountDown.Customizer as LabelCountdownTextCustomizer;
                if (null == labelCustomizer) {
                    getCaptchaCountDown.Customizer = new LabelCountdownTextCustomizer();
                }
                getCaptchaBtn.SetEnabledEx(false);
                
                getCaptchaCountDown.Begin(Config.fortunecellphonebindconst.coolDownTime);
            }
        }

        private void OnCloseBtnClick() {
            Finish();
        }

        public class Cmd : CmdBase
        {
            public Action refresh;
            public Cmd(CmdID id, Action refreshAction) : base(id) {
                refresh = refreshAction;
            }
        }

        /// <summary>
        /// Fixes the command id to CmdCellphoneBindValidate so callers supply only the refresh
        /// action, as GUIFortuneCellPhoneBind does.
        /// </summary>
        public class CmdCellphoneFortune : Cmd {
            public CmdCellphoneFortune(Action refreshAction) : base(CmdID.CmdCellphoneBindValidate, refreshAction) {

            }
        }

        /// <summary>
        /// Replaces the countdown's default text with a localized string built from
        /// remaining.TotalSeconds, ignoring the preformatted remainingTimeText.
        /// </summary>
        private class LabelCountdownTextCustomizer : GUICountdownLabel.PostCustomizer {
            public override string Customize(string remainingTimeText, TimeSpan remaining) {
                return Locale.L("ui.cellphone.bind.get.captcha.count.down", remaining.TotalSeconds);
            }
        }

        /// <summary>
        /// Runs when the cooldown ends, undoing the changes RecvCaptcha made so a new captcha can
        /// be requested.
        /// </summary>
        private void OnReachCountDownDue(object sender, EventArgs e) {
            getCaptchaCountDown.SetActiveEx(false);
            getCaptchaLabel.SetActiveEx(true);
            getCaptchaBtn.SetEnabledEx(true);
        }
    }
}
