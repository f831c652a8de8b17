/*
 * Main window of the faction gambling feature. It lists the current packets, keeps one selected
 * packet in the shared FactionGamblingMan singleton, and shows that packet's details through the
 * embedded packetInfo view. OnShow may preselect a packet from the command, subscribes to the
 * manager's events and asks the manager to update the packet list. The manager's
 * OnPacketListChange event then drives RefreshPacketList, which rebuilds the list from the
 * manager's data and selects the first entry when nothing is selected. Events are unsubscribed and
 * the selection is cleared in OnHide, so every show must be paired with a hide.
 */
using CALTAVIA.Unity;
using UnityEngine;
using System.Collections.Generic;

namespace CALTAVIA.Game
{
    public class GUIFactionGambling : GUIWindow
    {
        #region UI

        /// <summary>
        /// Shows today's faction packet count, formatted from the manager's data on every
        /// RefreshPacketList.
        /// </summary>
        public UILabel labelFactionPacketCount;

        public UIList listPacket;

        public Collider btnSendPacket;

        public GUIFactionGamblingPacketInfo packetInfo;

        /// <summary>
        /// Hint object that is visible while the manager reports a positive count of packets that
        /// can be sent, either from CanSendGambblingPacketCount or from the OnSendHintCountChange
        /// event.
        /// </summary>
        public UnityEngine.GameObject goCanSendHint;
        #endregion

        #region Locale
        private const string LocaleFactionPacketCount = "ui.faction.gambling.text.faction.packet.count";
        #endregion

        /// <summary>
        /// Opening command for this window; a non-zero defaultPacketID preselects that packet and
        /// scrolls the list to it on show, while 0 means no preselection.
        /// </summary>
        public class Cmd : CmdBase
        {
            public long defaultPacketID = 0;

            public Cmd(long defaultPacketID = 0) : base(CmdID.CmdFactionGamblingMain)
            {
                this.defaultPacketID = defaultPacketID;
            }
        }

        /// <summary>
        /// Command for the currency bar of this window, using the fight power, faction money, gold
        /// and cash layout.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdFactionGamblingCommonCurrency)
            {
                info = GUICommonCurrency.LayoutFightPower_FactionMoney_Gold_Cash;
            }
        }

        /// <summary>
        /// UI click handlers are registered once here, while manager events are registered on each
        /// show and removed on each hide.
        /// </summary>
        protected override void OnInit()
        {
            RegisterUIEvents();

            packetInfo.Init();
        }

        protected override void OnShow()
        {
            var cmd = GetCmd<Cmd>();
            if(cmd.defaultPacketID != 0)
            {
                // The flag is read by the next RefreshPacketList, which scrolls to the preselected
                // packet and then clears it.
                needScrollToIndex = true;
                Bean<FactionGamblingMan>.Instance.CurrentPacket = Bean<FactionGamblingMan>.Instance.Data.GetPacketByID(cmd.defaultPacketID);
            }

            // Subscribing before UpdatePacketList means a list change raised during that call
            // still reaches OnPacketListChange.
            RegisterManEvents();

            Bean<FactionGamblingMan>.Instance.UpdatePacketList(true);
        }

        protected override void OnRefresh()
        {
            // A full refresh rebuilds both packet and history data and lets the list reset its
            // scroll.
            RefreshPacketList(true, true, true);
        }

        protected override void OnHide()
        {
            UnRegisterManEvents();
            // Clearing the selection makes the next show start from the command's packet or from
            // the first list entry.
            Bean<FactionGamblingMan>.Instance.CurrentPacket = null;  
        }

        private void RegisterUIEvents()
        {
            UIEventUtils.OnClick(btnSendPacket, OnClickBtnSendPacket);

            listPacket.AddEventListener(new ListEventListener()
            {
                onClickItem = OnClickPacketItem,
            });
        }

        private void RegisterManEvents()
        {
            Bean<FactionGamblingMan>.Instance.OnPacketListChange += OnPacketListChange;
            Bean<FactionGamblingMan>.Instance.OnGetPacketSuccess += OnPacketGetSuccess;
            Bean<FactionGamblingMan>.Instance.OnGetPacketFail += OnPacketGetFail;
            Bean<FactionGamblingMan>.Instance.OnGetJackpot += OnGetJackpot;
            Bean<FactionGamblingMan>.Instance.OnGetItemAward += OnGetItemAward;
            Bean<FactionGamblingMan>.Instance.OnSendHintCountChange += OnSendHintCountChange;
        }

        private void UnRegisterManEvents()
        {
            Bean<FactionGamblingMan>.Instance.OnPacketListChange -= OnPacketListChange;
            Bean<FactionGamblingMan>.Instance.OnGetPacketSuccess -= OnPacketGetSuccess;
            Bean<FactionGamblingMan>.Instance.OnGetPacketFail -= OnPacketGetFail;
            Bean<FactionGamblingMan>.Instance.OnGetJackpot -= OnGetJackpot;
            Bean<FactionGamblingMan>.Instance.OnGetItemAward -= OnGetItemAward;
            Bean<FactionGamblingMan>.Instance.OnSendHintCountChange -= OnSendHintCountChange;
        }

        /// <summary>
        /// Set only by OnShow when a default packet ID is given; reset at the end of every
        /// RefreshPacketList.
        /// </summary>
        private bool needScrollToIndex = false;
        /// <summary>
        /// needResetPacketData rebuilds listData from the manager's packets; without it the
        /// existing rows are only redrawn. needResetHistoryData is passed on to
        /// packetInfo.RefreshAll. rescrollList is forwarded to listPacket.SetData.
        /// </summary>
        private void RefreshPacketList(bool needResetPacketData = true, bool needResetHistoryData = true, bool rescrollList = false)
        {
            goCanSendHint.SetActiveEx(Bean<FactionGamblingMan>.Instance.CanSendGambblingPacketCount() > 0);

            labelFactionPacketCount.text = string.Format(Locale.L(LocaleFactionPacketCount), Bean<FactionGamblingMan>.Instance.Data.TodayFactionPacketCount);

            if (needResetPacketData)
            {
                listData.Clear();

                // Timed-out packets are pruned from the manager's own data before the copy, so
                // they appear neither in this list nor in later lookups against that data.
                Bean<FactionGamblingMan>.Instance.Data.RemoveAllTimeOut();
                listData.AddRange(Bean<FactionGamblingMan>.Instance.Data.GamblingPackets);

                provider.Set(listData);
                listPacket.SetData(provider, rescrollList);
            }
            
            // Auto-selects the first row when nothing is selected, so the detail view has a packet
            // whenever the list is non-empty.
            if (Bean<FactionGamblingMan>.Instance.CurrentPacket == null && listPacket.Count > 0)
            {
                Bean<FactionGamblingMan>.Instance.CurrentPacket = listPacket.GetData()[0] as DataFactionGamblingPacket;
            }

            if(needScrollToIndex && Bean<FactionGamblingMan>.Instance.CurrentPacket != null)
            {
                // Scrolling to the preselected packet happens only once after a show. Every other
                // refresh just redraws the visible rows, so the selection highlight follows
                // CurrentPacket.
                listPacket.ScrollToIndex(GetScrollIndex(listData, Bean<FactionGamblingMan>.Instance.CurrentPacket.id));
            }
            else
            {
                listPacket.UpdateCurrentItems();
            }

            needScrollToIndex = false;
            packetInfo.RefreshAll(needResetHistoryData);
        }

        /// <summary>
        /// Linear search by packet ID that returns 0 when no entry matches. Example: IDs [5, 9, 12]
        /// with packetID 9 give 1; packetID 7 gives 0, so the list scrolls to the top.
        /// </summary>
        private int GetScrollIndex(List<DataFactionGamblingPacket> listData, long packetID)
        {
            for (int i = 0, listLength = listData.Count; i < listLength; i++)
            {
                if (packetID == listData[i].id)
                {
                    return i;
                }
            }

            return 0;
        }

        private void OnClickPacketItem(ListEvent e)
        {
            // Clicks are ignored while a get request is in progress, so the selection cannot
            // change under that request.
            if(Bean<FactionGamblingMan>.Instance.PacketGeting)
            {
                return;
            }

            Bean<FactionGamblingMan>.Instance.CurrentPacket = e.ObjectParam as DataFactionGamblingPacket;
            listPacket.UpdateCurrentItems();
            // History is reset because the selection may now be a different packet.
            packetInfo.RefreshAll(true);
        }

        /// <summary>
        /// Returns early when the VIP privilege check fails, when a get request is in progress, or
        /// when there is no award quality config. It opens the diamond send window when
        /// DiamondPacketValidate is true, and the regular send window otherwise.
        /// </summary>
        private void OnClickBtnSendPacket()
        {
            if(!Bean<VIPMan>.Instance.IsPrivilegeOpen(ConfVIP.PrivilegeType.FACTION_GAMBLING, true))
            {
                return;
            }

            if(Bean<FactionGamblingMan>.Instance.PacketGeting || Bean<FactionGamblingMan>.Instance.GetAwardQualityConf() == null)
            {
                return;
            }

            if(Bean<FactionGamblingMan>.Instance.DiamondPacketValidate())
            {
                Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdFactionGamblingDiamondPacketSend));
            }
            else
            {
                Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdFactionGamblingSendPacket));
            }
        }

        /// <summary>
        /// The manager decides which parts need resetting; refreshes raised by the manager never
        /// reset the list scroll.
        /// </summary>
        private void OnPacketListChange(bool needResetPacketData, bool needResetHistoryData)
        {
            RefreshPacketList(needResetPacketData, needResetHistoryData, false);
        }

        private void OnPacketGetSuccess()
        {
            packetInfo.OnPacketGetSuccess();
        }

        /// <summary>
        /// Re-enables the menu return and the currency jump-out that GUIFactionGamblingPacketInfo
        /// disables when it sends a get request.
        /// </summary>
        private void OnPacketGetFail()
        {
            UIBlackboard.Instance.CanMainContentsMenuReturn = true;
            UIBlackboard.Instance.CanCommonCurrencyJumpOut = true;
        }

        private void OnGetJackpot(DataFactionGamblingPacketHistory history)
        {
            // Shows the jackpot tip panel or updates it when it is already open; the callback
            // hands this history entry to the panel's command, and the panel queues it.
            Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIFactionGamblingJackpotTipPanel.Cmd>(new GUIFactionGamblingJackpotTipPanel.Cmd(), cmd =>
            {
                cmd.tipData = history;
            });
        }

        private void OnGetItemAward(List<ConfBonus> bonuses)
        {
            DialogCreator.ShowGetItemDialog(bonuses);
        }

        private void OnSendHintCountChange(int sendHintCount)
        {
             // Keeps the send hint in sync with the manager between full refreshes.
             goCanSendHint.SetActiveEx(sendHintCount > 0);
        }

        #region Update

        protected override void _OnLateUpdate()
        {
            base._OnLateUpdate();
            // Polls the manager on each late update with false, while OnShow passes true.
            Bean<FactionGamblingMan>.Instance.UpdatePacketList(false);
        }

        #endregion

        /// <summary>
        /// Buffer reused across refreshes; provider wraps it for listPacket, and GetScrollIndex
        /// searches it.
        /// </summary>
        private List<DataFactionGamblingPacket> listData = new List<DataFactionGamblingPacket>();
        private ListProvider provider = new ListProvider();
    }
}
