/*
 * The main crystal transport setout window, which hosts the raffle, event log and carrier info
 * panels and links them. OnShow subscribes to faction-loss and transport manager events and wires
 * the raffle's darken and dialog-over callbacks to refresh the carrier panel. It then tells the
 * manager that the window opened. OnHide removes each of those subscriptions and reports the
 * close. The nested commands set up the currency bar and a bottom-left, guild-style simple chat
 * for this window.
 */
using CALTAVIA.Unity;
using System;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICrystalTransportSetout : GUIWindow
    {
        public GUICrystalTransportEventLog eventLog;
        public GUICrystalTransportRaffle raffle;
        public GUICrystalTransportSetoutCarrierInfo carrierInfo;

        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdCrystalTransportSetoutMain)
            {
            }
        }

        /// <summary>
        /// Sets the regulation callback and the currency layout used when the currency bar opens
        /// with this window.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency()
                : base(CmdID.CmdCrystalTransportSetoutCommonCurrency)
            {
                this.regulationCallBack = UIRegulationMan.ShowCrystalTransportRegulation;
                this.info = info = GUICommonCurrency.LayoutCrystalTransport;
            }
        }

        public class CmdPublicChatSimple : GUIPublicChatSimple.Cmd
        {
            public CmdPublicChatSimple()
                : base(CmdID.CmdCrystalTransportSetoutChatSimple)
            {
                this.WindowLocation = GUIPublicChatSimple.Location.BottomLeft;
                this.WindowStyle = GUIPublicChatSimple.Style.Guild;
            }

            public override CmdID FullChatCmdID
            {
                get { return CmdID.CmdCrystalTransportSetoutPublicChat; }
            }
            public override CmdID SimpleChatCmdID
            {
                get { return CmdID.CmdCrystalTransportSetoutChatSimple; }
            }

            /// <summary>
            /// Closing the full chat navigates back to this window's simple chat command, so the
            /// small chat panel comes back in place.
            /// </summary>
            private Action _FullChatCloseAction = () => Bean<UIMan>.Instance.NavigateShow(new GUICrystalTransportSetout.CmdPublicChatSimple(), null, false);
            public override Action FullChatCloseAction
            {
                get { return _FullChatCloseAction; }
            }
        }

        /// <summary>
        /// The carrier panel's Init leaves the team and quick-sail buttons locked until a refresh
        /// finds a carrier colour.
        /// </summary>
        protected override void OnInit()
        {
            raffle.OnInit();
            carrierInfo.Init();
        }
        /// <summary>
        /// Each subscription here has a matching removal in OnHide. Without that pairing, repeated
        /// shows would stack handlers and each event would run them more than once.
        /// </summary>
        protected override void OnShow()
        {
            RegisterManEvents();

            raffle.OnSetCenterBtnDarken += OnSetCenterBtnDarken;
            raffle.OnRollResultDialogOver += OnRollResultDialogOver;
            raffle.AddEvent();
            raffle.OnShow();
            carrierInfo.OnShow();

            Bean<CrystalTransportMan>.Instance.CommitCrystalTransportWindowOpen();
        }

        protected override void OnHide()
        {
            UnRegisterManEvents();

            raffle.OnSetCenterBtnDarken -= OnSetCenterBtnDarken;
            raffle.OnRollResultDialogOver -= OnRollResultDialogOver;
            raffle.RemoveEvent();
            raffle.OnHide();

            Bean<CrystalTransportMan>.Instance.CommitCrystalTransportWindowClose();
        }

        private void RegisterManEvents()
        {
            LocalUserFactionMan fMan = Bean<LocalUserFactionMan>.Instance;
            fMan.LostMembership += LostMembership;

            CrystalTransportMan cst = Bean<CrystalTransportMan>.Instance;
            cst.OnWindowRefresh += OnWindowRefresh;
            cst.OnCrystalTransportGo += OnCrystalTransportGo;
        }

        private void UnRegisterManEvents()
        {
            LocalUserFactionMan fMan = Bean<LocalUserFactionMan>.Instance;
            fMan.LostMembership -= LostMembership;

            CrystalTransportMan cst = Bean<CrystalTransportMan>.Instance;
            cst.OnWindowRefresh -= OnWindowRefresh;
            cst.OnCrystalTransportGo -= OnCrystalTransportGo;
        }

        /// <summary>
        /// Darkening the raffle's centre button locks the team and quick-sail buttons. Clearing it
        /// rebuilds the carrier panel, which works out the lock again from the current carrier
        /// colour.
        /// </summary>
        private void OnSetCenterBtnDarken(bool isDarken)
        {
            if (isDarken)
            {
                carrierInfo.ChangeBtnState(true);
            }
            else
            {
                carrierInfo.RefreshUI();
            }
        }

        private void OnRollResultDialogOver()
        {
            carrierInfo.RefreshUI();
        }

        /// <summary>
        /// Losing faction membership shows an error and sends the player back to the main town.
        /// </summary>
        private void LostMembership()
        {
            UIUtils.ShowSystemErrorMessage(FactionStrings.Membership.Lost);
            Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.Cmd(), null, true);
        }

        /// <summary>
        /// A manager refresh redraws both the raffle and the carrier panel so that they agree on
        /// the current roll.
        /// </summary>
        private void OnWindowRefresh()
        {
            raffle.OnShow();
            carrierInfo.RefreshUI();
        }

        /// <summary>
        /// Once the transport departs, the whole setout group is hidden, not just this window.
        /// </summary>
        private void OnCrystalTransportGo()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdCrystalTransportSetoutGroup);
        }
    }
}
