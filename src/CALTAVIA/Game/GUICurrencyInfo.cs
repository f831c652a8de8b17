/*
 * Shows one currency in a window: its name, description, owned count, icon and ways to obtain it.
 * The currency is chosen by the type in the window's Cmd and looked up through CurrencyMan.
 * OnRefresh runs RefreshCurrency, then RefreshObtainWay, and each fetches the Cmd and config again
 * on its own. The close button hides the window through UIMan using the same CmdID that the Cmd
 * passes to its base.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICurrencyInfo : GUIWindow
    {
        public UnityEngine.Collider btnClose;
        public UILabel itemName;
        public UILabel itemInfo;
        public UILabel countLabel;
        public UISprite icon;
        public UISprite icon_bg;
        public UIList obtainList;

        /// <summary>
        /// Shown only when the currency config lists no obtain ways; hidden while the list is
        /// filled.
        /// </summary>
        public UILabel noApproachInfo;

        protected override void OnInit()
        {
            InitEventHandler();
        }

        private void InitEventHandler()
        {
            btnClose.OnClick(CloseWindow);
        }

        private void CloseWindow()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdCurrencyInfo);
        }


        protected override void OnRefresh()
        {
            var cmd = GetCmd<Cmd>();
            // Without a Cmd nothing is refreshed, and the window keeps whatever it showed last.
            if (cmd == null)
                return;

            RefreshCurrency();
            RefreshObtainWay();
        }

        #region refresh

        private void RefreshCurrency()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;

            // A null config means the type is not a currency or has no config entry. In that case
            // the labels and sprites keep their previous content and only a warning is logged.
            ConfCurrency conf = Bean<CurrencyMan>.Instance.GetCurrencyConfig(cmd.currencyType);
            if (conf != null)
            {
                itemName.SetTextEx(Locale.L(conf.name));
                itemInfo.SetTextEx(Locale.L(conf.desc1));
                countLabel.SetTextEx(Bean<CurrencyMan>.Instance.GetCurrencyCount(cmd.currencyType));
                icon.SetSpriteEx(conf.icon_path);
                icon_bg.SetSpriteEx(conf.icon_frame_path);
            }
            else
            {
                LogMan.Warning("传入的类型不是货币，或者没有加入配置，请程序查看！！！");
            }
        }


        private void RefreshObtainWay()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;

            ConfCurrency conf = Bean<CurrencyMan>.Instance.GetCurrencyConfig(cmd.currencyType);
            if (conf != null)
            {
                // A null array and an empty array both lead to the no-obtain-way branch.
                if (conf.obtain_way_ids != null && conf.obtain_way_ids.Length != 0)
                {
                    noApproachInfo.SetActiveEx(false);

                    List<DataObtainWay> list = Bean<CurrencyMan>.Instance.GetObtainWays(conf, CmdID.CmdCurrencyInfo);
                    obtainList.SetData(new ListProvider(list));
                }
                else
                {
                    noApproachInfo.SetActiveEx(true);

                    // The list is given null in place of a provider, so ways from a previously
                    // shown currency are not offered.
                    obtainList.SetData(null);
                }
            }
        }
        #endregion


        /// <summary>
        /// Carries the currency to show; it is read again on every refresh, so changing it and
        /// refreshing switches the window's currency.
        /// </summary>
        public class Cmd : CmdBase
        {
            public EGoodsType currencyType;

            public Cmd() : base(CmdID.CmdCurrencyInfo)
            {
            }
        }
    }
}
