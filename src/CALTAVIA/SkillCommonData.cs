/*
 * Per-level numbers for a skill; ConfSkill stores one of these per level in skill_datas. The
 * groups cover direct damage, extra critical and miss terms, buff damage, summoned monster HP and
 * physical attack, cooldowns, a chance factor, weakness timing, and personal and team attribute
 * packs. The damage, buff damage and summon groups each combine a base value with
 * RealAttributeType and parameter fields.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("skill_data")]
	public class SkillCommonData{

        [Optional] public sfloat buff_status_change_value;
        /// <summary>
        /// DamageBaseValue is the only plain float among the numeric fields; the rest are sfloat,
        /// built from literals with (sfloat) casts.
        /// </summary>
        public float DamageBaseValue = 0;
        [Optional]
        public RealAttributeType DamageAttributeType1 = RealAttributeType.REAL_NONE;
        [Optional]
        public sfloat DamageAttributeParam1 = (sfloat)0;
        [Optional]
        public RealAttributeType DamageAttributeType2 = RealAttributeType.REAL_NONE;
        [Optional]
        public sfloat DamageAttributeParam2 = (sfloat)0;
        [Optional]
        public sfloat DamageExtraCriticalRate = (sfloat)0;
        [Optional]
        public sfloat DamageParam3 = (sfloat)0;
        [Optional]
        public sfloat DamageExtraCriticalDamage = (sfloat)0;
        [Optional]
        public sfloat DamageParam4 = (sfloat)0;
        [Optional]
        public sfloat DamageExtraMissRate = (sfloat)0;
        [Optional]
        public sfloat DamageParam5 = (sfloat)0;
        /// <summary>
        /// The buff damage defaults here are 0 and REAL_NONE, while ConfBuff's matching fields
        /// default to 1 and REAL_HP.
        /// </summary>
        [Optional]
        public sfloat BuffDamageBaseValue = (sfloat)0;
        [Optional]
        public RealAttributeType BuffDamageAttribute1 = RealAttributeType.REAL_NONE;
        [Optional]
        public sfloat BuffDamageAttribute1Param = (sfloat)0;
        [Optional]
        public RealAttributeType BuffDamageAttribute2 = RealAttributeType.REAL_NONE;
        [Optional]
        public sfloat BuffDamageAttribute2Param = (sfloat)0;
        [Optional]
        public sfloat SummonMonsterHPBaseValue = (sfloat)0;
        [Optional]
        public RealAttributeType SummonMonsterHPAttributeType = RealAttributeType.REAL_NONE;
        [Optional]
        public sfloat SummonMonsterHPParam = (sfloat)0;
        [Optional]
        public sfloat SummonMonsterPhysicAttackBaseValue = (sfloat)0;
        [Optional]
        public RealAttributeType SummonMonsterPhysicAttackAttributeType = RealAttributeType.REAL_NONE;
        [Optional]
        public sfloat SummonMonsterPhysicAttackParam = (sfloat)0;
        [Optional]
        public sfloat CoolTime = (sfloat)0;
        [Optional]
        public sfloat StartCoolTime = (sfloat)0;
        /// <summary>
        /// ChanceFactor is the only field here that starts at 1; every other numeric default is 0.
        /// </summary>
        [Optional]
        public sfloat ChanceFactor = (sfloat)1;
        [Optional]
        public sfloat WeaknessStartTime = (sfloat)0;
        [Optional]
        public sfloat WeaknessElapseTime = (sfloat)0;
        [Optional]
        public sfloat WeaknessChance = (sfloat)0;

        /// <summary>
        /// Both attribute pack arrays have no initializer and stay null unless set.
        /// </summary>
        [Optional] public ConfCommonAttrSetPack[] personal_attrs;

        [Optional] public ConfCommonAttrSetPack[] team_attrs;


	}

}
