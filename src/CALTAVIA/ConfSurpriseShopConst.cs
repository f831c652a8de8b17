/*
 * Serialized surprise shop settings: a ShopType whose only member is OnlineRewards, a probability,
 * a maximum count per day, an opening ModuleName and a duration. The nested ShopGroup rows each
 * pair a group_id with a group_count.
 */
using System;
using UnityEngine;

namespace CALTAVIA
{
    [Serializable]
    [System.Xml.Serialization.XmlType("surpriseshopconst")]
    public class ConfSurpriseShopConst
    {
        public enum ShopType
        {
            OnlineRewards
        }

        public int id;
        public ShopType type;
        public int probability;
        public int max_ocurred_perday;
        public ModuleName open_module;
        public int duration_time;
        /// <summary>
        /// The groups array has no initializer and stays null unless loaded data sets it.
        /// </summary>
        public ShopGroup[] groups;

        #region internal classes
        [Serializable]
        [System.Xml.Serialization.XmlType("shopgroup")]
        public class ShopGroup
        {
            public int group_id;
            public int group_count;
        }
        #endregion
    }
}
