namespace CALTAVIA
{
    /// <summary>
    /// Shop type numbers as ShopMan.BuyShopItem and the protocol's GShop.type take them: the plain
    /// int form of ConfShopConst.ShopType under the short names the managers use.
    /// </summary>
    public static class ShopType
    {
        public const int SHOPTYPE_MYSTERY = (int)ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS;
        public const int LIMIT = (int)ConfShopConst.ShopType.SHOP_TYPE_LIMITED;
    }
}
