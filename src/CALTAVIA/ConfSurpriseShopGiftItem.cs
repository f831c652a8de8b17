/*
 * Serialized surprise shop gift: an ID-tagged id, a weight, a group_id, a localized name,
 * ShowCondition rows, bonuses, a cash_gift flag, and an optional ConfCost or float price.
 */
using System;
using UnityEngine;

namespace CALTAVIA
{
    [Serializable]
    [System.Xml.Serialization.XmlType("surpriseshopgiftitem")]
    public class ConfSurpriseShopGiftItem
    {

        /// <summary>
        /// XmlSerializer maps these four enum members by name, so renaming one changes the
        /// condition text the data must use.
        /// </summary>
        public enum ShopShowConditionType
        {
            ShowConditionRoleLevel,
            ShowConditionVipLevel,
            ShowConditionFightPower,
            ShowConditionServerStartDays,
        }
        [ID]
        public int id;
        public int weight;
        public int group_id;
        [Locale]
        public string gift_name;
        public ShowCondition[] conditions;
        public ConfBonus[] bonus;
        public bool cash_gift;

        [Optional]
        public ConfCost buy_cost;

        [Optional]
        public float buy_price;

        #region internal classes
        [Serializable]
        [System.Xml.Serialization.XmlType("showcondition")]
        public class ShowCondition
        {
            /// <summary>
            /// Each condition pairs one ShopShowConditionType with an integer min and max.
            /// </summary>
            public ShopShowConditionType show_type;
            public int min;
            public int max;
        }
        #endregion

    }
}
