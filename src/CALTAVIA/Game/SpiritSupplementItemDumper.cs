/*
 * Supplement dumper for the spirit goods type. Its DoSale override skips the base flow's check for
 * owned items and always opens the quick-buy screen for the first configured shop item id.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class SpiritSupplementItemDumper : SupplementItemDumper
    {
        public SpiritSupplementItemDumper()
            : base(EGoodsType.GOODS_SPIRIT)
        { }
        protected override string DialogChargeVipMessage { get { return "ui.item.use.label.dialog.charge_vip.message.spirit"; } }
        protected override string DialogFailMessage { get { return "ui.item.use.label.dialog.fail.message.spirit"; } }
        protected override string ConsumeItemText { get { return "ui.item.use.text.spirit"; } }
        /// <summary>
        /// The notEough flag is passed to the quick-buy command as isNotEnough.
        /// </summary>
        protected override void DoSale(bool notEough)
        {
            var confShop = Bean<ShopMan>.Instance.GetShopItemById(conf.shop_item_ids[0]);
            UIMan.Instance.NavigateShow(new GUIQuickBuySupplement.Cmd
                {
                    confShop = confShop,
                    isNotEnough = notEough
                });
        }
    }
}
