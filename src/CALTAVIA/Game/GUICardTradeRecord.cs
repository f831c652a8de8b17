/*
 * Window listing the card trade history held by TradeCardMan. Each refresh recomputes a height for
 * every record, 40 taller for records with showTime set, and passes both the records and the
 * heights to the list.
 */
namespace CALTAVIA.Game
{
using UnityEngine;
using CALTAVIA.Unity;

using System.Collections.Generic;
    public class GUICardTradeRecord : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdCardTradeRecord){}
        }

        [SerializeField]
        public Collider btnClose;

        [SerializeField]
        public UIList uiList;

        [SerializeField]
        public UILabel labelTitle;

        [SerializeField]
        public UIWidget widgetItem;

        #region locale

        const string localeTitle = "ui.card.trade.record.title";

        #endregion

        ListProvider recordProvider = new ListProvider();
        List<int> itemHeights = new List<int>();
        protected override void OnInit()
        {
            base.OnInit();
            InitUI();
            RegisterUIEvents();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            OnRefreshRecordData();
        }

        void InitUI()
        {
            labelTitle.SetTextEx(Locale.L(localeTitle));
        }

        void RegisterUIEvents()
        {
            UIEventUtils.OnClick(btnClose, ()=>
            {
                Finish();
            });
        }

        void OnRefreshRecordData()
        {
            UpdateListHeight();
            recordProvider.Set(Bean<TradeCardMan>.Instance.CardData.HistoryInfos);
            // Heights are handed over before SetData so the list lays out with them.
            recordProvider.SetItemHeightList(itemHeights);
            uiList.SetData(recordProvider, true);
        }

        void UpdateListHeight()
        {
            var infos = Bean<TradeCardMan>.Instance.CardData.HistoryInfos;
            for(int i = 0; i < infos.Count; ++i)
            {
                // Base height comes from the template widget, plus 40 when the record shows its
                // time; a template 100 high gives 140 or 100.
                int height = infos[i].showTime ? widgetItem.height + 40 : widgetItem.height;
                // The height list is reused: existing entries are overwritten and new ones
                // appended, so it never shrinks.
                if(i < itemHeights.Count)
                {
                    itemHeights[i] = height;
                }
                else
                {
                    itemHeights.Add(height);
                }
            }
        }
    }
}
