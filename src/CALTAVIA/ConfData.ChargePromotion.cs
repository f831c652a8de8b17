using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 游戏中所有的充值促进活动配置列表, 每个活动中随机提供一个 Promotion
    /// </summary>
    [Serializable]
    [XmlType("chargepromotion")]
    public class ConfChargePromotion
    {
        /// <summary>
        /// One weighted candidate. Its chance is its weight over the sum of all weights in
        /// promotions; for example, weights 1, 1 and 2 give the last one 50%.
        /// </summary>
        public class Promotion
        {
            /// <summary>
            /// 充值商品ID
            /// </summary>
            public int charge_id;
            /// <summary>
            /// 该商品的权重
            /// </summary>
            public int weight;
        }
        /// <summary>
        /// 促进活动ID
        /// </summary>
        public int id;
        /// <summary>
        /// 触发该活动的充值总额
        /// </summary>
        public int total_charge;
        /// <summary>
        /// 促进商品列表, 将从此列表随机选取一个 Promotion
        /// </summary>
        public Promotion[] promotions;
    }

    /// <summary>
    /// 充值促进活动的公共配置
    /// </summary>
    [Serializable]
    [XmlType("chargepromotionconst")]
    public class ConfChargePromotionConst
    {
        /// <summary>
        /// 充值促进目标
        /// </summary>
        public int charge_promotion_target;
        /// <summary>
        /// 每个促进活动的持续时间(毫秒)
        /// </summary>
        public long duration;
        /// <summary>
        /// 平均充值天数
        /// </summary>
        public int average_charge_day;
    }
}
