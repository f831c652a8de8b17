/*
 * Information window whose only behaviour is closing on its button; the main window opens it by
 * command id with a CmdEmpty rather than this Cmd.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;
    using UnityEngine;

    [GUI(WindowID.WinHeroShiftIntroduction)]
    public class GUIHeroShiftIntroduction : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdHeroShiftIntroduction)
            {
            }
        }

        public GameObject btnClose;

        protected override void OnInit()
        {
            base.OnInit();

            UIEventUtils.OnClick(btnClose, OnCloseClicked);
        }

        private void OnCloseClicked()
        {
            Finish();
        }
    }
}
