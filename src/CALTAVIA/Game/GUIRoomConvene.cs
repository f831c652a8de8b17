/*
 * Shows a dialog where the player edits a prefilled message and passes it to a callback supplied
 * by the caller. Each refresh reads a Cmd carrying a CmdActionOpen. The action copies its title
 * key, default-text key and send callback into the window, and only after that are the title and
 * input filled from those keys. Send runs the text through the forbidden-word filter before
 * handing it to the callback, and both buttons close the window through UIMan.
 */
using UnityEngine;
using CALTAVIA.Unity;
using System;
using Client;
namespace CALTAVIA.Game
{
    public class GUIRoomConvene : GUIWindow
    {
        #region UI
        #region Public
        public UILabel titleLabel;

        public UIInput wordsLabel;

        public Collider closeBtn;

        public Collider sendBtn;

        public UILabel sendBtnLabel;

        #endregion
        private string titleLocal;
        private System.Action<string> OnSend;
        public string defaultLocal;
        #endregion

        #region Implementation unity call
        protected override void OnInit()
        {
            base.OnInit();
            InitUI();
            InitEvent();
        }
        protected override void OnRefresh()
        {
            // 获取行为
            base.OnRefresh();
            // Without a command or action, the early return skips the label updates below, so the
            // title key, default key and callback from any earlier open stay in place.
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
            {
                LogMan.Error("GUIRoomConvene Cmd is null");
                return;
            }
            // 执行行为
            var action = cmd.action;
            if (action == null)
            {
                LogMan.Error("GUIRoomConvene action is null");
                return;
            }
            // Must run before the two label updates below, because this call is what sets
            // titleLocal, defaultLocal and OnSend.
            action.OnRefresh(this);
            titleLabel.SetTextEx(Locale.L(titleLocal));
            wordsLabel.label.SetTextEx(Locale.L(defaultLocal));
            // Sets the input's value as well as its label, so Send reads the localized default if
            // the player types nothing.
            wordsLabel.value = Locale.L(defaultLocal);
        }
        #endregion

        #region Private
        /// <summary>
        /// 界面UI初始化
        /// </summary>
        private void InitUI()
        {
            // Caps typed input at the chat character limit from config.
            wordsLabel.characterLimit = Config.chatconst.chat_contex_character_limit;
            sendBtnLabel.SetTextEx( Locale.L("ui_room_convene_send_btn"));
        }
        /// <summary>
        /// 界面事件初始化
        /// </summary>
        private void InitEvent()
        {
            UIEventUtils.OnClick(closeBtn.gameObject,
                () =>
                {
                    OnClickCloseButton();
                });
            UIEventUtils.OnClick(sendBtn.gameObject, 
                () =>
                {
                    OnClickSendButton();
                });
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        void OnClickCloseButton()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdRoomConvene);
        }
        /// <summary>
        /// 发送按钮
        /// </summary>
        void OnClickSendButton()
        {
            if (OnSend != null)
            {
                // Forbidden words are replaced before the text leaves the window, so the callback
                // receives the filtered string, not the raw input.
                OnSend(SensitiveWords.Instance.ReplaceWordsForbidden(wordsLabel.value));
            }
            // Hides the window even when no callback was set, so in that case Send behaves like
            // Close.
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdRoomConvene);
        }
        #endregion

        #region GUIWindow
        public override GameObject GetButton(string buttonAlias, int param)
        {
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {

        }
        #endregion
        public class Cmd : CmdBase
        {
            public ICmdAction<GUIRoomConvene> action;

            public Cmd(CmdID id)
                : base(id)
            {
            }
        }
        public class CmdActionOpen : ICmdAction<GUIRoomConvene>
        {
            public string titleLocal;
            public System.Action<string> OnSend;
            public string defaultLocal;
            public void OnRefresh(GUIRoomConvene win)
            {
                win.titleLocal = titleLocal;
                win.OnSend = OnSend;
                win.defaultLocal = defaultLocal;
            }
        }
    }
}
