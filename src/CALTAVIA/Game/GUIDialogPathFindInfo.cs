/*
 * Shows how to obtain a currency. On refresh it reads currencyType from the Cmd and looks up that
 * currency's config. It then shows the currency icon with a quality-coloured name, fills the list
 * with the obtain ways and puts that name into the shortage description.
 */
using CALTAVIA.Unity;
using UnityEngine;


namespace CALTAVIA.Game
{
    public class GUIDialogPathFindInfo : GUIWindow
    {
        public UIUnifiedIcon icon;
        public UIList list;
        public UnityEngine.Collider close_btn;
        public UILabel insufficient_describe; // 材料不足 

        protected override void OnInit()
        {
            close_btn.OnClick(Close);
        }

        void Close()
        {
            Finish();
        }

        Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnRefresh()
        {
            var cmd = GetCmd<Cmd>();
            if(cmd == null) return;
            // If the config lookup returns null, the icon, list and description keep whatever they
            // showed before.
            OnRefreshConf(cmd.currencyType);



        }

        public void OnRefreshConf(EGoodsType type)
        {
            var data = Bean<CurrencyMan>.Instance.GetCurrencyConfig(type);
            if (data != null)
            {
                var name = QualityColorTool.GetColoredStrFromLocaleAndQuality(data.name, data.quality);
                icon.Show(data).SetName(name, UIUnifiedIcon.Kth._1);
                // The ways are looked up from the config's id and its obtain-way ids, passing this
                // dialog's command id as the source.
                var ways = Bean<ItemMan>.Instance.GetObtainWays(data.id, data.obtain_way_ids, CmdID.CmdPathFindInfo);
                // An empty result leaves the list's earlier data in place instead of clearing it.
                if (ways.Count != 0)
                {
                    list.SetData(new ListProvider(ways));
                }

                insufficient_describe.SetTextEx(Locale.L("ui.item.obtain.way.desc", name));
            }


        }
        public class Cmd : CmdBase
        {
            public Cmd() : base (CmdID.CmdPathFindInfo)
			{

			}

            /// <summary>
            /// The constructor takes no currency, so the caller must set this before the window
            /// refreshes.
            /// </summary>
            public EGoodsType currencyType { get; set; }
        }

    }
}
