/*
 * Configures a couple of two ConfEidolon rows: attribute packs granted on activation, and a list
 * of levels. Each level holds required eidolon levels, costs, level-up attribute packs and
 * conditions. ConfEidolonCoupleSkill ties a skill to a required couple level.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 情侣神器
    /// </summary>
    [Serializable, XmlType("eidoloncouple")]
    public class ConfEidolonCouple
    {
        [ID]
        public int id;

        [Locale]
        public string name;
        public string Name { get { return Locale.L(name); } }

        [Sprite]
        public string icon;

		[RefID(dict = typeof(ConfEidolon))]
		public int eidolon_1_id;
		[RefID(dict = typeof(ConfEidolon))]
		public int eidolon_2_id;

        public ConfCommonAttrSetPack[] attr_packs_on_activation;

        public ConfEidolonCoupleLevel[] levels;
    }

    /// <summary>
    /// 情侣神器的等级
    /// </summary>
    [Serializable, XmlType("couplelevel")]
    public class ConfEidolonCoupleLevel
    {
        /// <summary>
        /// The levels the two eidolons need, matched by number to eidolon_1_id and eidolon_2_id.
        /// </summary>
        public int eidolon_1_level;
        public int eidolon_2_level;

        [Locale, Optional]
        public string desc;

        public ConfCost[] costs;

        public ConfCommonAttrSetPack[] attr_packs_on_levelup;

        public ConfEidolonCoupleLevelupCondition[] conditions;
    }

    /// <summary>
    /// 情侣神器从其当前等级升级到下一个等级时需要达成的条件
    /// </summary>
	[Serializable, XmlType("eidoloncouplelevelupcondition")]
    public class ConfEidolonCoupleLevelupCondition
    {
        public EidolonCoupleConditionType type;
        public int arg1;
        /// <summary>
        /// Stored as long, so targets beyond the int range fit.
        /// </summary>
        public long target;
    }

    /// <summary>
    /// 情侣神器能解锁的技能
    /// </summary>
    [Serializable, XmlType("eidoloncoupleskill")]
    public class ConfEidolonCoupleSkill
	{
		[RefID(dict = typeof(ConfSkill))]
		public int	skill_id;
		public int  couple_level_required;
    }
}
