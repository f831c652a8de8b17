using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 一组卡片兑换－卡片配置
    /// </summary>
    [Serializable]
    [XmlType("cardexchangegroup")]
    public class ConfCardExchangeGroup
    {
        /// <summary>
        /// 自增长id
        /// </summary>
        [ID]
        public int id;
        /// <summary>
        /// 一组物品卡片
        /// </summary>
        [RefID(dict = typeof(ConfItem))]
        public int[] item_ids;
    }
}
