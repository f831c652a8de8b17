/*
 * Base class for offering a way to top up a goods type. It loads that type's recommendation config
 * once in the constructor. TrySale then either prompts use of an owned supplement item or opens a
 * shop purchase. Subclasses supply the goods type and text keys, and may replace DoSale entirely.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public abstract class SupplementItemDumper
    {
        protected const string DialogChargeVipCaption = "ui.item.use.label.dialog.charge_vip.caption";
        protected const string DialogChargeVipYes = "ui.item.use.label.dialog.charge_vip.yes";
        protected const string DialogChargeVipNo = "ui.item.use.label.dialog.charge_vip.no";
        protected const string DialogFailCaption = "ui.item.use.label.dialog.fail.caption";
        protected const string DialogFailMessageMoney = "ui.item.use.label.dialog.fail.message.money";

        /// <summary>
        /// Holds null when no recommendation exists for the goods type, and the base DoSale then
        /// does nothing.
        /// </summary>
        protected ConfItemSupplementRecommendation conf;
        protected abstract string DialogChargeVipMessage { get; }
        protected abstract string DialogFailMessage { get; }
        protected abstract string ConsumeItemText { get; }

        public SupplementItemDumper(EGoodsType virtualPropertyType)
        {
            conf = Config.Get_E<EGoodsType, ConfItemSupplementRecommendation>(virtualPropertyType);
        }

		/// <summary>
		/// Public entry point. It delegates to the overridable DoSale.
		/// </summary>
		public void TrySale(bool notEough)
		{
			DoSale(notEough);
		}

        /// <summary>
        /// Owned items take priority: the shop is only opened when none of the recommended items is
        /// in the main pack.
        /// </summary>
        protected virtual void DoSale(bool notEnough)
        {
            if (conf == null)
                return;
            int itemId = 0;
            int count = 0;
            if (HasSupplementAtHand(out itemId, out count))
                UrgeUseSupplementItem(itemId, count);
            else
                TryPurchaseSupplementItem();
        }

        /// <summary>
        /// Try to find the recommend supplement items at hand.
        /// </summary>
        /// <param name="itemId"> The item ID.</param>
        /// <param name="count">The count of the item at hand.</param>
        /// <returns>Returns 'true' if the item is at hand.</returns>
        protected virtual bool HasSupplementAtHand(out int itemId, out int count)
        {
            itemId = 0;
            count = 0;
            // Items are checked in config order, and the first one with a positive count wins. A
            // null id list means zero iterations and a false result.
            int[] itemIds = conf.supplement_item_ids;
            int itemCount = (itemIds == null) ? 0 : itemIds.Length;
            for (int i = 0; i < itemCount; i++)
            {
                itemId = itemIds[i];
                if (HasSupplementItemAtHand(itemId, out count))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the item's count from the main pack, and only a count above zero counts as owned.
        /// </summary>
        protected virtual bool HasSupplementItemAtHand(int itemId, out int count)
        {
            count = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, itemId);
            return count > 0;
        }

        /// <summary>
        /// The dialog is built from the item id alone, so the count argument goes unused.
        /// </summary>
        protected virtual void UrgeUseSupplementItem(int itemId, int cound)
        {
            DialogConsumeItem dialog = new DialogConsumeItem(itemId);

            dialog.Show();
        }

        /// <summary>
        /// If no configured shop item resolves in the shop, nothing is shown.
        /// </summary>
        protected virtual void TryPurchaseSupplementItem()
        {
            int[] itemIds = conf.shop_item_ids;
            int itemCount = (itemIds == null) ? 0 : itemIds.Length;
            // A buy screen is navigated for the first configured shop item found in the shop.
            for (int i = 0; i < itemCount; i++)
            {
                var confShop = Bean<ShopMan>.Instance.GetShopItemById(itemIds[i]);
                if (confShop != null)
                {
                    UIMan.Instance.NavigateShow(new GUIShopBuyItem.Cmd
                    {
                        confShop = confShop,
                    });
                    break;
                }
            }
        }
    }
}
