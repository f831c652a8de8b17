/*
 * Constants for the draw-hero activity: free draws per day, one-draw and ten-draw costs, the word
 * energy cap and its reset costs, and the marquee message count. It also holds bonuses unlocked by
 * accumulated word energy, the ConfFortuneDrawHeroWordExp ids in use, elite scores, two mail ids
 * and an animation id.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType(TypeName = "fortunedrawheroconst")]
    public class ConfFortuneDrawHeroConst : ConfActivityDetails
    {
        public int freeDrawCountPerDay;
        public ConfCost oneDrawCost;
        public ConfCost tenDrawCost;

        /// <summary>
        /// 最大德鲁伊能量
        /// </summary>
        public int wordExpMax;

        /// <summary>
        /// 重置德鲁伊能量所需的花费
        /// </summary>
        public ConfCost[] resetCosts;
        /// <summary>
        /// 走马灯文字的条数
        /// </summary>
        public int messageCount;

        /// <summary>
        /// 每日德鲁伊累积能量可激活的额外奖励
        /// </summary>
        public WordActiveBonus[] wordActiveBonuses;

        /// <summary>
        /// Pairs a word energy value with the bonuses it unlocks.
        /// </summary>
        public class WordActiveBonus {
            public int word;
            public ConfBonus[] bonuses;
        }

        /// <summary>
        /// 德鲁伊符文ID
        /// </summary>
        [Required][RefID(dict = typeof(ConfFortuneDrawHeroWordExp))]
        public int[] wordIds;
        /// <summary>
        /// 精英发布用榜的积分数
        /// </summary>
        public int elite_scores;
        /// <summary>
        /// 通用抽发布通知命中邮件id
        /// </summary>
        public int normal_mail_id;
        /// <summary>
        /// 精英抽发布通知命中邮件id
        /// </summary>
        public int elite_mail_id;
        public int anim_id;
    }
}
