/*
 * Supplement dumper for the stamina goods type. Its DoSale override skips the base flow's check
 * for owned items and opens the quick-buy screen for the first configured shop item id.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class StaminaSupplementItemDumper : SupplementItemDumper
    {
        public StaminaSupplementItemDumper()
            : base(EGoodsType.GOODS_STAMINA)
        { }
        /// <summary>
        /// The same fail-message key is returned here and by DialogFailMessage.
        /// </summary>
        protected override string DialogChargeVipMessage { get { return "ui.item.use.label.dialog.fail.message.stamina"; } }
        protected override string DialogFailMessage { get { return "ui.item.use.label.dialog.fail.message.stamina"; } }
        protected override string ConsumeItemText { get { return "ui.item.use.text.stamina"; } }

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
