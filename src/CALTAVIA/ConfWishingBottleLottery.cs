/*
 * Wishing bottle lottery row keyed by id with one unlock condition.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("wishingbottlelottery")]
    public class ConfWishingBottleLottery
    {
        /// <summary>
        /// A typed condition with an optional Locale description and optional key and value
        /// integers, which are 0 when absent.
        /// </summary>
        [Serializable]
        [XmlType("unlock_condition")]
        public class UnlockCondition
        {
            public WishingLotteryUnlockConditionType unlock_condition_type;
            [Locale]
            [Optional]
            public string unlock_desc;
            [Optional]
            public int key;
            [Optional]
            public int value;
        }

        [ID]
        public int id;
        public UnlockCondition unlock_condition;
    }
}
