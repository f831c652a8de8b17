using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Title bar of the welfare screens: the page's title, a rules button that opens the normal
    /// regulation named by the command, and a close button that closes the screen it belongs to.
    /// </summary>
    public class GUIFortuneCurrencyInfo : GUIWindow
    {
        public class CmdFortuneCurrency : CmdBase
        {
            /// <summary>Heading and detail keys of the rules shown by the rules button.</summary>
            public string regularTitleLocale;
            public string regularDetailLocalePrefix;
            public string titleLocale;
            public bool ShowCloseBtn;
            /// <summary>The screen the close button closes; CmdNone closes this bar's parent.</summary>
            public CmdID ParentCmdIDForClose;

            public CmdFortuneCurrency(CmdID id) : base(id) { }
        }

        public UILabel titleLabel;
        public GameObject btnRegulation;
        public GameObject btnClose;

        CmdFortuneCurrency Command { get { return GetCmd<CmdFortuneCurrency>(); } }

        protected override void OnInit()
        {
            titleLabel.SetTextEx(string.Empty);
            UIEventUtils.OnClick(btnRegulation, OnClickRegulation);
            UIEventUtils.OnClick(btnClose, OnClickClose);
        }

        protected override void OnShow()
        {
            OnRefresh();
        }

        protected override void OnRefresh()
        {
            var cmd = Command;
            titleLabel.SetTextEx(cmd != null && !string.IsNullOrEmpty(cmd.titleLocale) ? Locale.L(cmd.titleLocale) : string.Empty);
            btnRegulation.SetActiveEx(cmd != null && !string.IsNullOrEmpty(cmd.regularDetailLocalePrefix));
            btnClose.SetActiveEx(cmd != null && cmd.ShowCloseBtn);
        }

        void OnClickRegulation()
        {
            var cmd = Command;
            if (cmd == null || string.IsNullOrEmpty(cmd.regularDetailLocalePrefix))
                return;
            UIRegulationMan.ShowNormalRegulation(cmd.regularTitleLocale, cmd.regularDetailLocalePrefix);
        }

        void OnClickClose()
        {
            var cmd = Command;
            if (cmd != null && cmd.ParentCmdIDForClose != CmdID.CmdNone)
                Bean<UIMan>.Instance.NavigateHide(cmd.ParentCmdIDForClose);
            else
                FinishParent();
        }
    }
}
