/*
 * A confirmation dialog for a captain upgrade: it shows the heroes listed in its Cmd, up to
 * icons.Length of them, and on OK submits the upgrade for the captain uuid and grade carried in
 * that Cmd. OnRefresh fills the icons only when both the Cmd and its hero list exist. OK pauses
 * the fight-power indicator before submitting, and both buttons close the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Unique;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICaptainUpgradeConfirm : GUIWindow
    {
        public UIUnifiedIcon[] icons;
        public UILabel msg;
        public GameObject btnOk;
        public GameObject btnCancel;

        private Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnInit()
        {
            UIEventUtils.OnClick(btnOk, OnClickBtnOk);
            UIEventUtils.OnClick(btnCancel, OnClickBtnCancel);
        }

        private void OnClickBtnOk()
        {
            GUIHeroFightPowerIndicator.Instance.Pause();
            Bean<CaptainMan>.Instance.CommitCaptainUpgrade(Command.CaptainUuid, Command.CaptainGrade);
            Finish();
        }

        private void OnClickBtnCancel()
        {
            Finish();
        }

        private void RefreshHeroIcons(List<DataHero> data)
        {
            for (int i = 0, cnt = icons.Length; i < cnt; ++i)
            {
                UIUnifiedIcon icon = icons[i];
                // Icons beyond the hero count are hidden, and heroes beyond icons.Length are not
                // shown.
                if (i < data.Count)
                {
                    icon.SetActiveEx(true);
                    icon.Show(data[i]);
                }
                else
                {
                    icon.SetActiveEx(false);
                }
            }
        }

        protected override void OnRefresh()
        {
            if (Command == null)
                return;

            if (Command.ConfirmHeroes == null)
                return;

            RefreshHeroIcons(Command.ConfirmHeroes);
        }

        /// <summary>
        /// Carries the upgrade request into the window; when ConfirmHeroes is null, the icons keep
        /// their previous state.
        /// </summary>
        public class Cmd : CmdBase
        {
            public long CaptainUuid;
            public int CaptainGrade;
            public List<DataHero> ConfirmHeroes;

            public Cmd() : base(CmdID.CmdCaptainUpgradeConfirm)
            {
            }
        }
    }
}
