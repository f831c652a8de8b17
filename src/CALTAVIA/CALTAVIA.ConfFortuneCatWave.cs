/*
 * Defines one fortune cat wave for an activity. It sets a diamond cost, VIP and recharge
 * requirements, diamond reward bounds and displayed limits, and a table of magnifications with
 * weights. Most count fields carry Min(1) annotations.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="fortunecatwave")]
    public class ConfFortuneCatWave
    {
        /// <summary>
        /// One magnification option: the magnification is annotated Range(1, 3) and its weight
        /// Min(1), and both are marked Required.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "magnification")]
        public class Magnification {
            [Required]
            [Range(1, 3)]
            public int magnification;
            [Required]
            [Min(1)]
            public int weight;
        }

        [ID]
        public int id;

        [Min(1)]
        public int activity_id;

        public ConfCost cash_cost;                          // 战猫波次花费钻石数目

        public int vip_level;                               // 需要vip等级

        [Currency]
        public int charge_amount;                           // 需要充值额度

        [Min(1)]
        public int cash_reward_min;                         // 最少可以获得钻石

        [Min(1)]
        public int cash_reward_max;                         // 最大可以保存钻石

        [Min(1)]
        public int cash_show_max;                           // 显示上限

        [Min(1)]
        public int crit_rate_in_display;                    // 显示界面概率

        public Magnification[] magnifications;
    }
}
