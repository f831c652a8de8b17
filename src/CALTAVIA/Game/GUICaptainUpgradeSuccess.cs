/*
 * A result window shown after a captain upgrade: on each show it displays the prestige attribute
 * text for the element and prestige level carried in its Cmd, and it closes on btnClose. The two
 * grade name labels are not written here.
 */
using UnityEngine;
using Unique;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICaptainUpgradeSuccess : GUIWindow
    {
        public Collider btnClose;
        public UILabel gradeNameBeforeLabel;
        public UILabel gradeNameAfterLabel;
        public UILabel prestigeLabel;

        //Public
        protected override void OnInit()
        {
            base.OnInit();
            UIEventUtils.OnClick(btnClose, OnClickCloseButton);
        }

        private Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnShow()
        {
            base.OnShow();
            RefreshContent();
        }

        //Private
        private void RefreshContent()
        {
            // Command is read without a null check, so this window must be opened with a Cmd.
            prestigeLabel.SetTextEx(CaptainTool.FormatElementPrestigeLevelAttr(Command.element, Command.prestigeLevel));
        }

        private void OnClickCloseButton()
        {
            Finish();
        }

        //Util Class
        public class Cmd : CmdBase
        {
            public HeroElement element;
            public int prestigeLevel;

            public Cmd() : base(CmdID.CmdCaptainUpgradeSuccess)
            {
            }
        }
    }

}
