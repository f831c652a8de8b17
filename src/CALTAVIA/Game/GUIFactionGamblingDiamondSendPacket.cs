/*
 * Window for sending faction gambling packets, with one half for the regular packet described by
 * GetAwardQualityConf and one for the diamond packet described by GetDiamondAwardQualityConf.
 * RefreshAllUI fills each half only when its config exists, darkens that half's send button when
 * the manager's free-send check fails, and starts a countdown for the diamond packet. Both send
 * buttons repeat the check on click before calling CommitFactionGamblingPacketSend with the
 * config's quality. The manager's OnSendPacketSuccess event then shows a message and refreshes the
 * window. Opening the window also asks the manager to hide its send hint.
 */
using CALTAVIA.Unity;

using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionGamblingDiamondSendPacket : GUIWindow
    {
        #region UI

        /// <summary>
        /// Closes the window through Finish.
        /// </summary>
        public GameObject btnBack;

        public UILabel labelVip;

        public UIUnifiedIcon iconPacket;

        public UILabel labelQuality;

        public UILabel labelInitCash;

        public UILabel labelCount;

        public Collider btnSendPacket;

        public UILabel labelSend;  

        public UIUnifiedIcon iconDiamondPacket;

        public UILabel labelDiamondQuality;

        public UILabel labelDiamondInitCash;

        public UILabel labelDiamondCount;

        /// <summary>
        /// Countdown for the diamond packet, started from the manager's seconds left and ended on
        /// hide.
        /// </summary>
        public GUICountdownLabel labelDiamondDailyInfo;

        public Collider btnSendDiamondPacket;

        public UILabel labelDiamondSend;

        #endregion

        #region Locale
        /// <summary>
        /// Formatted with the player's VIP level; the line is hidden on App Store servers.
        /// </summary>
        private const string LocaleVipInfo = "ui.faction.gambling.text.vip.info";
        private const string LocaleSendPacketSuccess = "ui.faction.gambling.text.send.packet.success";

        /// <summary>
        /// Shown by either send button when its free-send check fails.
        /// </summary>
        private const string LocaleErrorFreeCountIsZero = "ui.faction.gambling.error.free.count.is.zero";

        #endregion

        protected override void OnInit()
        {
            RegisterUIEvents();
        }

        protected override void OnShow()
        {
            // Opening the send window clears the manager's send hint, which GUIFactionGambling
            // shows as goCanSendHint.
            Bean<FactionGamblingMan>.Instance.HideSendHint();

            RegisterManEvents();
        }

        protected override void OnRefresh()
        {
            RefreshAllUI();
        }

        protected override void OnHide()
        {
            UnRegisterManEvents();
        }

        private void RegisterUIEvents()
        {
            UIEventUtils.OnClick(btnBack, OnClickBtnBack);

            UIEventUtils.OnClick(btnSendPacket, OnClickBtnSendPacket);

            UIEventUtils.OnClick(btnSendDiamondPacket, OnSendDiamondClick);
        }

        private void RegisterManEvents()
        {
            Bean<FactionGamblingMan>.Instance.OnSendPacketSuccess += OnSendPacketSuccess;
        }

        private void UnRegisterManEvents()
        {
            Bean<FactionGamblingMan>.Instance.OnSendPacketSuccess -= OnSendPacketSuccess;

            // The countdown is ended together with the unsubscribe, so it does not keep running
            // while the window is hidden.
            labelDiamondDailyInfo.End();
        }

        /// <summary>
        /// Two independent blocks: when either config lookup returns null, that half of the window
        /// keeps whatever it last showed.
        /// </summary>
        private void RefreshAllUI()
        {
            ConfFactionGamblingAwardQuality cf = Bean<FactionGamblingMan>.Instance.GetAwardQualityConf();
            if (cf != null)
            {
                if (Bean<ServerMan>.Instance.IsAppStore())
                {
                    labelVip.SetActiveEx(false);
                }
                else
                {
                    labelVip.SetActiveEx(true);
                    labelVip.SetTextEx(string.Format(Locale.L(LocaleVipInfo), Bean<VIPMan>.Instance.GetVIPLevel()));
                }

                iconPacket.Show(cf);

                labelQuality.text = Locale.L(cf.quality_name);

                labelInitCash.text = cf.init_cash_number.ToString();

                string countTip;
                // The check returns whether a send is allowed and writes the count text shown
                // below into countTip.
                bool canNostSendPacket = Bean<FactionGamblingMan>.Instance.CanFreeSendPacket(out countTip);

                labelCount.SetTextEx(countTip);

                if (canNostSendPacket)
                {
                    btnSendPacket.SetDarkenEx(false);
                    labelSend.SetTextEx(Locale.L("ui.faction.gambling.could.send.packet"));
                }
                else
                {
                    btnSendPacket.SetDarkenEx(true);
                    labelSend.SetTextEx(Locale.L("ui.faction.gambling.sent.all.packet"));
                }
            }

            ConfFactionGamblingAwardQuality cfDiamond = Bean<FactionGamblingMan>.Instance.GetDiamondAwardQualityConf();
            if (cfDiamond != null)
            {
                iconDiamondPacket.Show(cfDiamond);

                labelDiamondQuality.SetTextEx(Locale.L(cfDiamond.quality_name));

                // The diamond half uses SetTextEx with the number, while the regular half uses
                // ToString.
                labelDiamondInitCash.SetTextEx(cfDiamond.init_cash_number);

                string countTip;
                bool canNostSendPacket = Bean<FactionGamblingMan>.Instance.CanFreeSendDiamondPacket(out countTip);

                labelDiamondCount.SetTextEx(countTip);

                if (canNostSendPacket)
                {
                    btnSendDiamondPacket.SetDarkenEx(false);
                    labelDiamondSend.SetTextEx(Locale.L("ui.faction.gambling.could.send.packet"));
                }
                else
                {
                    btnSendDiamondPacket.SetDarkenEx(true);
                    labelDiamondSend.SetTextEx(Locale.L("ui.faction.gambling.sent.all.packet"));
                }

                // A positive value starts the countdown; zero or less shows a zero
                // minutes-to-seconds text as the idle text and ends the timer.
                long left = Bean<FactionGamblingMan>.Instance.GetDiamondPacketSecondsLeft();
                if(left > 0)
                {
                    labelDiamondDailyInfo.Begin(left);
                }
                else
                {
                    labelDiamondDailyInfo.SetIdleText(Locale.L("ui.common.time_period.m_to_s", 0, 0));
                    labelDiamondDailyInfo.End();
                }
            }
        }

        private void OnClickBtnBack()
        {
            Finish();
        }

        /// <summary>
        /// Repeats the free-send check at click time because the state may have changed since the
        /// last refresh. The result of a commit arrives later through OnSendPacketSuccess.
        /// </summary>
        private void OnClickBtnSendPacket()
        {
            ConfFactionGamblingAwardQuality cf = Bean<FactionGamblingMan>.Instance.GetAwardQualityConf();
            if(cf != null)
            {
                string countTip;
                bool canNostSendPacket = Bean<FactionGamblingMan>.Instance.CanFreeSendPacket(out countTip);
                if (canNostSendPacket)
                {
                    Bean<FactionGamblingMan>.Instance.CommitFactionGamblingPacketSend(cf.quality);
                }
                else
                {
                    UIUtils.ShowSystemNormalMessage(Locale.L(LocaleErrorFreeCountIsZero));
                }
            }            
        }

        /// <summary>
        /// Checks DiamondPacketValidate first; when it is false, a time-out error is shown and the
        /// count check is skipped. It then uses the same commit call as the regular button, with
        /// only the quality differing.
        /// </summary>
        private void OnSendDiamondClick()
        {
            ConfFactionGamblingAwardQuality cf = Bean<FactionGamblingMan>.Instance.GetDiamondAwardQualityConf();
            if (cf != null)
            {
                if(Bean<FactionGamblingMan>.Instance.DiamondPacketValidate() == false)
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.faction.gambling.diamond.time.out"));
                    return;
                }

                string countTip;
                bool canNostSendPacket = Bean<FactionGamblingMan>.Instance.CanFreeSendDiamondPacket(out countTip);
                if (canNostSendPacket)
                {
                    Bean<FactionGamblingMan>.Instance.CommitFactionGamblingPacketSend(cf.quality);
                }
                else
                {
                    UIUtils.ShowSystemNormalMessage(Locale.L(LocaleErrorFreeCountIsZero));
                }
            }
        }

        /// <summary>
        /// The quality from the event is looked up in config just for the message text; the window
        /// is refreshed even if the lookup fails.
        /// </summary>
        private void OnSendPacketSuccess(int quality)
        {
            ConfFactionGamblingAwardQuality cf = Config.Get<ConfFactionGamblingAwardQuality>(quality);
            if(cf != null)
            {
                UIUtils.ShowSystemNormalMessage(string.Format(Locale.L(LocaleSendPacketSuccess), Locale.L(cf.quality_name)));
            }

            RefreshAllUI();
        }
    }
}
