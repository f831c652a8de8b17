/*
 * Holds a character's combat tuning: shields and their recovery, view and chase ranges, effect and
 * buff resistances, physical-reaction flags, weakness settings, the normal-attack combo list and
 * death presentation. CopyAttributeFrom copies only the shield and view or chase attributes from
 * another instance. Camp, resistances, flags and the combo list are left untouched.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using System.Collections.Generic;
using Unique;

namespace Client.Character
{
    
public class CharacterData
{
    #region Minion
#pragma warning disable 0414
    public string Name;
    public float DamageNumShowHeight;
#pragma warning restore 0414
    /// <summary>
    /// The attribute fields are readonly, so values are copied into the existing objects through
    /// CopyFrom instead of replacing them.
    /// </summary>
    public void CopyAttributeFrom(CharacterData from)
    {
#pragma warning disable 0414
        WeakShield.CopyFrom(from.WeakShield);
        WeakShieldRecoverPerSecond.CopyFrom(from.WeakShieldRecoverPerSecond);

        StrongShield.CopyFrom(from.StrongShield);
        StrongShieldRecoverPerSecond.CopyFrom(from.StrongShieldRecoverPerSecond);

        ViewFieldRadius.CopyFrom(from.ViewFieldRadius);
        ViewFieldDegree.CopyFrom(from.ViewFieldDegree);
        ChaseFiledRadius.CopyFrom(from.ChaseFiledRadius);
#pragma warning restore 0414
    }
#endregion

    public EffectCampType      Camp = EffectCampType.Loner;

    /// <summary>
    /// Readonly fixes each object reference for the instance's lifetime, so code holding a
    /// reference sees later CopyAttributeFrom updates.
    /// </summary>
    public readonly RangeAttributeVariable_float WeakShield = new RangeAttributeVariable_float(0, 100, 100);
    public readonly AttributeVariable WeakShieldRecoverPerSecond = new AttributeVariable (0, 1.0f, 0, true);

    public readonly RangeAttributeVariable_float StrongShield = new RangeAttributeVariable_float(0, 100, 100);

    public readonly AttributeVariable StrongShieldRecoverPerSecond = new AttributeVariable (0, 1.0f, 0, true);
    public readonly AttributeVariable ViewFieldRadius = new AttributeVariable (3, 1.0f, 0, true);
    //视野的异常角度
    public readonly AttributeVariable ViewFieldDegree = new AttributeVariable (1, 1.0f, 0, true);
    //追踪范围
    public readonly AttributeVariable ChaseFiledRadius = new AttributeVariable (10, 1.0f, 0, true);

    public readonly Dictionary<int, int> 	 EffectResistances = new Dictionary<int, int>();	// effect_id, chance
    public readonly Dictionary<int, int>    BuffTypeResistances = new Dictionary<int, int>();  // BuffType, chance
    public readonly Dictionary<int, int>   Status              = new Dictionary<int, int>();

    public bool                CanPush          = true;
    public bool                CanBeFly         = true;
    public bool                CanBeTaunt       = true;
    public float               BeatBackFactor   = 1.0f;
    public bool                OuchWhenMove     = true;
    public bool                CollideWithCollisionBox              = false;
    public bool                BeatBackDamping  = true;
    public bool                HasWeakness      = false;
    public float               WeaknessHurtFactor = 0.0f;
    public float               WeaknessMaxHurt    = 0.0f;
    public float               WeaknessExtraHurt  = 0.0f;
    public float               WeaknessDizzyTime  = 0.0f;

    /// <summary>
    /// Not readonly, unlike the other attribute fields, and not copied by CopyAttributeFrom.
    /// </summary>
    public AttributeVariable IdleTime       = new AttributeVariable (0, 1.0f, 0, true);
    /// <summary>
    /// Skill IDs indexed by AttackSection when CastSkillState prepares a normal attack; null
    /// disables normal attacks. For example, {101, 102} makes section 0 use skill 101 and section 1
    /// use skill 102.
    /// </summary>
    public int[]             AttackSections = null;
    public float             DeadTime       = 1.0f;
    public bool              DeadBodySink = false;
    public bool              ShowShieldBar = false;

    public int               BodyShape = 0; // 0:self 1:circle 2:triangle

    public bool              HasDeathPosture = false; // death does not lie in the floor
}

}
