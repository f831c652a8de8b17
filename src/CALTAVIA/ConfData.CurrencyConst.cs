using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 货币
    /// </summary>
    [Serializable]
    [XmlType("currencyconst")]
    public class ConfCurrencyConst
    {
        /// <summary>
        /// 兵团tips-贡献值-补差价的隐藏的道具id
        /// </summary>
        [RefID(dict = typeof(ConfShopHideItems))]
        public int summon_coin_hide_shop_id;

        /// <summary>
        /// 购买召唤币的商店Id
        /// </summary>
        [RefID(dict = typeof(ConfShopItem))]
        public int summon_coin_supply_shop_id;

        /// <summary>
        /// 是否显示不再提示购买召唤币的按钮
        /// </summary>
        public bool showIgnoreBuySummonCoinToggle;
    }
}
