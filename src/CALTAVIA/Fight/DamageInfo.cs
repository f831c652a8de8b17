/*
 * Carries the record of one hit from a caster to a receiver: the skill and level behind it, damage
 * type and attribute, raw and effective damage, vampirism, reflect, shield, the critical, block
 * and divided flags, and the death posture.
 */
namespace CALTAVIA.Fight
{
    public struct DamageInfo
    {
        public int CasterID;
        public int ReceiverID;

        public int SkillID;
        public int SkillLevel;

        public DamageType DamageType;
        public DamageAttribute DamageAttribute;
        public long Damage;
        public long EffectiveDamage;
        public long Vampirism;
        public long EffectiveVampirism;
        public long Reflect;
        public bool Critical;
        public bool Block;
        public bool Divided;
        public float Shield;
        public SkillBaseType FromType;
        public DeathPosture DeathPosture;
        public bool IsShow;
        /// <summary>
        /// Resets every field so the struct can be reused for the next hit; most fields return to
        /// zero or false, but IsShow goes back to true, DamageType to PHYSICAL and FromType to
        /// Skill.
        /// </summary>
        public void Clear()
        {
            CasterID = 0;
            ReceiverID = 0;
            DamageType = DamageType.PHYSICAL;
            DamageAttribute = DamageAttribute.NONE;
            Damage = 0;
            EffectiveDamage = 0;
            Vampirism = 0;
            EffectiveVampirism = 0;
            Reflect = 0;
            Critical = false;
            Block = false;
            Divided = false;
            SkillLevel = 0;
            Shield = 0;
            FromType = SkillBaseType.Skill;
            SkillID = 0;
            DeathPosture = DeathPosture.None;
            IsShow = true;
        }
        /// <summary>
        /// Only caster, receiver, raw damage, critical and block appear in this log text; the other
        /// fields are left out.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[DamageInfo]\tCasterID:{0},ReceiverID:{1},Damage:{2},Critical:{3},Block:{4}", CasterID, ReceiverID, Damage, Critical, Block);
        }
    }
}
