using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The full public chat window. While it is open the main town's small chat panel is taken
    /// down; the main town menu shows the small one again only when this window is not visible.
    /// </summary>
    public class GUIChatPublicMain : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdChatPublicMain)
            {
            }
        }

        public Collider btnClose;

        protected override void OnInit()
        {
            base.OnInit();
            if (btnClose != null) btnClose.OnClick(OnClickLockBack);
        }

        protected override void OnShow()
        {
            base.OnShow();
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdMainTownPublicChatSimple, null, true);
        }
    }
}
