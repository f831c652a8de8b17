/*
 * A prestige property window that, while shown, listens for CaptainMan's prestige level upgrade
 * event and plays a single fly label announcing each new level. RefreshContent and the activate
 * handler have empty bodies, so the level, attribute, cost and next-level widgets are not written
 * here. The subscription is added in OnShow and removed in OnHide, so each show is paired with one
 * subscription.
 */
using UnityEngine;
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIPrestigeProperty : GUIFlyAttrWnd
    {
        public Collider btnClose;
        public UILabel prestigeLabel;
        public UILabel levelValueLabel;
        public UILabel[] attrsLabels;

        public UILabel levelActivatedLabel;
        public UILabel nextLevelValueLabel;
        public UILabel nextLevelPrestigeLabel;
        public UILabel[] nextLevelAttrsLabels;

        public Collider btnActivate;
        public GUIIconMoney costText;
        public GameObject nextLevelWarning;

        public GameObject nextLevelArea;


        //public
        protected override void OnInit()
        {
            base.OnInit();
            UIEventUtils.OnClick(btnClose, OnClickCloseButton);
            UIEventUtils.OnClick(btnActivate, OnClickBtnActivate);
        }

        private Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnShow()
        {
            base.OnShow();
            RegisterManEvents();
            RefreshContent();
        }

        protected override void OnHide()
        {
            base.OnHide();
            UnRegisterManEvents();
        }

        private void RegisterManEvents()
        {
            CaptainMan man = Bean<CaptainMan>.Instance;
            man.OnPrestigeLevelUpgrade += OnPrestigeLevelUpgrade;
        }

        private void UnRegisterManEvents()
        {
            CaptainMan man = Bean<CaptainMan>.Instance;
            man.OnPrestigeLevelUpgrade -= OnPrestigeLevelUpgrade;
        }

        //private
        private void RefreshContent()
        {
        }

        private void OnClickBtnActivate()
        {
        }

        private void OnClickCloseButton()
        {
            Finish();
        }

        private void OnPrestigeLevelUpgrade(Int32 level)
        {
            // Fly labels from any earlier upgrade are cleared first, so only the newest level
            // message plays.
            RefreshContent();

            ClearAllFlyLabelAnimations();
            AddFlyLabel(Locale.L("ui.fly.captain.prestige.level.upgrade", level), LabelType.Content, LabelPosition.None, 0);
            PlayFlyLabelAnimations(null);
        }

        /// <summary>
        /// Every fly label is placed at the world origin, whatever its position or index.
        /// </summary>
        protected override UnityEngine.Vector3 GetLabelWorldPostion(LabelPosition pos, int index)
        {
            return UnityEngine.Vector3.zero;
        }

        //Util Class
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdPrestigeProperty)
            {
            }
        }
    }
}
