using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 月卡
    /// </summary>
    [Serializable]
    [XmlType("chargemonthcardconst")]
    public class ConfChargeMonthCardConst
    {
        /// <summary>
        /// 是否显眼显示当前购买的月卡信息
        /// </summary>
        public bool showDiscount;
        /// <summary>
        /// 显眼处显示的三种月卡 Id 列表
        /// </summary>
        [RefID(dict = typeof(ConfChargeCommodity))]
        public int[] discountCards;
        /// <summary>
        /// 角色创建小时数
        /// </summary>
        public int roleCreateHours;
    }
}
