/*
 * Configures a multiple-award activity. It holds a list of entries, each naming the boosted mode
 * together with the goods and item types whose counts pair with double_num. It also holds a
 * path-find target and a localized description.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "fortunedoubleaward")]
	public class ConfFortuneDoubleAward : ConfActivityDetails 
	{
        /// <summary>
        /// NONE is 0 and each later member counts up from it, so inserting a member shifts the
        /// underlying values of every member after it.
        /// </summary>
        public enum DoubleAwardType
        {
            NONE = 0,
            NORMAL_DUNGEON,     // 多倍掉落副本
            SPECIAL_DUNGEON,    // 多倍资源副本
            ARENA,              // 多倍竞技场奖励
            PLAYTOWER,          // 多倍爬塔奖励
            HEROTRIAL,          // 多倍英雄试炼奖励

            BOUNTY_MISSION,    // 多倍悬赏活动奖励
            TEAM_DUNGEOM,      // 多倍组队副本奖励
            ENDLESSCHALLENGE,  // 多倍无尽试炼奖励
        }

        [Serializable]
        [XmlType(TypeName="double_award")]
        public class DoubleAward
        {
            public EGoodsType type;
            public ConfItem.Type itemType;
            public int double_num;
        }

        [Serializable]
        [XmlType(TypeName="fortune_double_info")]
        public class FortuneDoubleInfo
        {
            public DoubleAwardType double_type;
            public DoubleAward[] double_list;
        }

        public FortuneDoubleInfo[] fortune_double_list;
        public ConfPathFind path_find;
        [Locale]
        public string description;
	}
}
