/*
 * Detail view for the selected packet, owned by GUIFactionGambling, which calls Init once and
 * RefreshAll whenever the list or selection changes. RefreshAll reads CurrentPacket from
 * FactionGamblingMan and sets the status by whether a packet exists and whether it has the diamond
 * quality. It fills the remaining cash, remaining time and turnplate, and picks the get button
 * state from the packet state. The history list is rebuilt only on request, and always when no
 * packet is selected, so the list then empties. The get button sends the request and blocks menu
 * return and currency jump-out until GUIFactionGambling's failure handler re-enables them.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionGamblingPacketInfo : GUIView
    {
        #region UI

        public UITransformStatus statusPacket;

        public UILabel labelPacketResidue;

        public UILabel labelTimeResidue;
        
        public GUIFactionGamblingTurnplate turnplate;

        public Collider btnGetPacket;

        public UITransformStatus statusBtnGet;

        public UIListView listHistory;

        /// <summary>
        /// These objects are darkened once in Init and are not restored anywhere in this view.
        /// </summary>
        public GameObject[] grayGameObject;

        public UILabel labelOpenTimes;

        #endregion
        #region Locale

        private const string LocaleErrorPacketGot = "ui.faction.gambling.error.packet.got";
        private const string LocaleErrorPacketTimeout = "ui.faction.gambling.error.packet.timeout";

        #endregion

        public void Init()
        {
            turnplate.Init();

            RegisterUIEvents();
            foreach (var go in grayGameObject)
            {
                go.SetDarkenEx(true);
            }
        }

        public void RegisterUIEvents()
        {
            UIEventUtils.OnClick(btnGetPacket, OnClickBtnGetPacket);
        }

        public void RefreshAll(bool needResetHistoryData)
        {
            DataFactionGamblingPacket packet = Bean<FactionGamblingMan>.Instance.CurrentPacket;
            if (packet == null)
            {
                statusPacket.SetStatus("2", true, true);
                // Forced to true so the now-empty listData is pushed to the history view below.
                needResetHistoryData = true;
                listData.Clear();
            }
            else
            {
                // The diamond packet is recognised by matching the configured diamond quality ID;
                // the same test decides whether the open count label is shown.
                if (packet.qualityID == Config.factiondiamondgamblingconst.qualityId)
                {
                    statusPacket.SetStatus("3", true, true);
                }
                else
                {
                    statusPacket.SetStatus("1", true, true);
                }

                labelPacketResidue.text = packet.cashRemained.ToString();

                labelTimeResidue.text = Bean<FactionGamblingMan>.Instance.CalculateResidueTime(packet.deadTime);

                if (packet.qualityID == Config.factiondiamondgamblingconst.qualityId)
                {
                    labelOpenTimes.SetActiveEx(true);
                    labelOpenTimes.SetTextEx(packet.opened_count);
                }
                else
                {
                    labelOpenTimes.SetActiveEx(false);
                }

                turnplate.RefreshAll(packet);

                // TimeOut maps to "overdue", Got maps to "receive", and any other state maps to
                // "open".
                if (packet.packetState == FactionGamblingPacketState.TimeOut)
                {
                    statusBtnGet.SetStatus("overdue", true);
                }
                else if (packet.packetState == FactionGamblingPacketState.Got)
                {
                    statusBtnGet.SetStatus("receive", true);
                }
                else
                {
                    statusBtnGet.SetStatus("open", true);
                }

                if (needResetHistoryData)
                {
                    listData.Clear();                    
                    // History holds a single entry, the text formatted by the manager for this
                    // packet, which is drawn by GUIFactionGamblingPacketHistoryItem.
                    listData.Add(Bean<FactionGamblingMan>.Instance.FormatPacketHistory(packet));                    
                }
            }

            if (needResetHistoryData)
            {
                provider.Set(listData);
                listHistory.LayoutView.SetData(provider, true, true);
            }
        }

        public void OnPacketGetSuccess()
        {
            turnplate.OnPacketGetSuccess();
        }

        /// <summary>
        /// Checks run in order: a request in progress, then time-out, then already got; only when
        /// all pass is the request sent.
        /// </summary>
        private void OnClickBtnGetPacket()
        {
            if(Bean<FactionGamblingMan>.Instance.PacketGeting)
            {
                return;
            }

            if(Bean<FactionGamblingMan>.Instance.PacketIsTimeout())
            {
                UIUtils.ShowSystemNormalMessage(Locale.L(LocaleErrorPacketTimeout));
                return;
            }

            if(Bean<FactionGamblingMan>.Instance.PacketIsGot())
            {
                UIUtils.ShowSystemNormalMessage(Locale.L(LocaleErrorPacketGot));
                return;
            }

            Bean<FactionGamblingMan>.Instance.SendGetPacket();

            // Disabled after the request is sent; GUIFactionGambling.OnPacketGetFail sets both
            // flags back to true.
            UIBlackboard.Instance.CanMainContentsMenuReturn = false;
            UIBlackboard.Instance.CanCommonCurrencyJumpOut = false;
        }

        #region
        private List<string> listData = new List<string>();
        private readonly UILayoutViewDataProvider provider = new UILayoutViewDataProvider(UILayoutViewOption.None);
        #endregion
    }
}
