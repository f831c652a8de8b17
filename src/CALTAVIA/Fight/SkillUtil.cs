/*
 * Static helpers that resolve skills in combat. They compute skill and buff damage in stages, and
 * summon heroes or monsters with placement and a count limit. They also start camera damping and
 * apply effects to targets after a chance roll and camp, element and area checks. Most damage
 * paths first pass the caster through RealCaster, so halo skills can use their carrier's
 * attributes. CalculateSkillBaseDamage fills a DamageInfo, and ProcessCriticalAndMiss sets its
 * Critical and Block flags. CalculateDamage reads those flags, so they take effect only when set
 * before it runs. Both ProcessEffect overloads share one static TargetList and clear it before and
 * after each area pass.
 */
using System;
using System.Collections.Generic;
using Metadata;
using UnityEngine;
using Client;
using Client.Character;
using Client.StageUnits;
using Unique;
using Unique.StageUnits;
using CALTAVIA.Fight;

namespace CALTAVIA.Fight {
public static class SkillUtil{
    #region 技能逻辑接口
    /// <summary>
    /// Returns 0 when the skill, its data, the effect or the resolved caster is null. Otherwise it
    /// returns the effect's damage value multiplied by SkillFormula.DamageRate.
    /// </summary>
    public static double CalculateSkillBaseValue(ISkillCaster caster, ISkill skill, EffectData effectData) {
        if (skill == null || effectData == null || skill.Data == null)
            return 0;

        var realCaster = RealCaster(caster, skill);
        if (realCaster == null)
            return 0;

        var skillData = skill.Data;

        var value = effectData.DamageValue(realCaster, skillData);

        value *= SkillFormula.DamageRate(realCaster, skillData);

        return value;
    }

    /// <summary>
    /// Scales by the effect's own DamageRatio. SkillFormula.DamageRate is applied afterwards by
    /// CalculateBuffDamage.
    /// </summary>
    public static double CalculateBuffBaseValue(ISkillCaster caster, ISkill skill, BuffEffectData data) {
        var skillData = skill.Data;
        if (skillData == null)
            return 0;

        var realCaster = RealCaster(caster, skill);

        var value = data.BuffDamageValue(realCaster, skillData);

        value *= data.DamageRatio;

        return value;
    }

    /// <summary>
    /// Builds the pre-roll DamageInfo with zero vampirism and reflect and no critical or block. If
    /// the skill has no data, it falls back to level 1, physical, no attribute and no shield
    /// damage.
    /// </summary>
    public static DamageInfo CalculateSkillBaseDamage(ISkillCaster caster, ISkillReceiver receiver, ISkill skill, DamageEffectData effect) {
        var realCaster = RealCaster(caster, skill);

        var damage = new DamageInfo {
            CasterID = realCaster.GetID(),
            ReceiverID = receiver.GetID(),
            Damage = 0,
            Vampirism = 0,
            Reflect = 0,
            Critical = false,
            Block = false,
            Divided = false,

            FromType = SkillBaseType.Skill,
            SkillID = skill.ID,

            IsShow = true,
        };

        if (skill.Data == null) {
            damage.SkillLevel = 1;
            damage.DeathPosture = DeathPosture.None;
            damage.DamageType = DamageType.PHYSICAL;
            damage.DamageAttribute = DamageAttribute.NONE;
            damage.Shield = 0;
        }
        else {
            damage.SkillLevel = skill.Data.GetLevel();
            damage.DeathPosture = skill.Data.DeathPosture;
            damage.DamageType = skill.Data.DamageType;
            damage.DamageAttribute = skill.Data.DamageAttribute;
            // Shield = ShieldDamageValue × DamageWeight × max(0, 1 + caster add rate) × max(0, 1 −
            // receiver reduce rate). Example: 100 × 1 × 1.2 × 0.5 = 60 for add 0.2 and reduce 0.5.
            // A reduce rate above 1 clamps the factor to 0.
            damage.Shield = effect == null ? 0 : skill.Data.ShieldDamageValue * effect.DamageWeight * Math.Max(0,
                1 + (float) realCaster.GetVariableValue(RealAttributeType.REAL_PVE_SHIELD_DAMAGE_ADD_RATE)) * Math.Max(0,
                1 - (float) receiver.GetVariableValue(RealAttributeType.REAL_PVE_SHIELD_DAMAGE_REDUCE_RATE));
        }

        if (effect == null)
            return damage;

        damage.Damage = (long) CalculateSkillBaseValue(realCaster, skill, effect);

        // Frontal reduction applies only to Character receivers whose reduce angle and reduce rate
        // are both positive. The angle is measured between the receiver's facing and the direction
        // from the receiver to the caster's position.
        if (receiver is Client.Character.Character character && character.GetStatusValue(StatusValueType.FRONT_DAMAGE_REDUCE_ANGLE) > 0 &&
            character.GetStatusValue(StatusValueType.FRONT_DAMAGE_REDUCE_RATE) > 0) {
            var angle = FFRotation1.AngleDegree(
                FFRotation1.LookAt(caster.GetActorPosition() - receiver.GetActorPosition()),
                receiver.GetActorRotation());
            if (Math.Abs(angle) <= character.GetStatusValue(StatusValueType.FRONT_DAMAGE_REDUCE_ANGLE)) {
                // The rate is capped at 1, so this step can at most zero the damage. Example: 1000
                // with rate 0.3 inside the angle becomes 700.
                var rate = Math.Min(1, character.GetStatusValue(StatusValueType.FRONT_DAMAGE_REDUCE_RATE));
                damage.Damage = (long) (damage.Damage * (1 - rate));
            }
        }

        return damage;
    }

    /// <summary>
    /// Keeps the type, attribute and critical/block flags from damageInfo but rewrites the IDs and
    /// resets Damage to 0. A null effect returns with zero damage.
    /// </summary>
    public static DamageInfo CalculateDamage(ISkillCaster caster, ISkillReceiver receiver, ISkill skill, DamageEffectData effect, DamageInfo damageInfo, double damageBase, RandomStatus status) {
        var realCaster = RealCaster(caster, skill);

        var damage = damageInfo;
        damage.CasterID = realCaster.GetID();
        damage.ReceiverID = receiver.GetID();
        damage.Damage = 0;
        if (effect == null)
            return damage;

        var realDamageType = SkillFormula.GetRealDamageType(realCaster, damage.DamageType, status);

        var value = SkillFormula.DamageValue(realCaster,
            receiver,
            realDamageType,
            damage.DamageAttribute,
            damageBase,
            status,
            damage.Critical,
            damage.Block);
        value *= effect.DamageWeight;

        // The holy trigger fires only when GetRealDamageType converted the hit to holy, not when
        // the skill is holy by itself.
        if (realDamageType == DamageType.HOLY && damage.DamageType != DamageType.HOLY) {
            var p = realCaster.GetBuffProcessor();
            p?.TriggerHolyDamage();
        }

        // Blocked hits yield no vampirism or reflect. Both come from the weighted value before
        // rounding.
        if (!damage.Block) {
            damage.Vampirism = (long) (value * SkillFormula.VampirismRate(damage.DamageType, realCaster));
            damage.Reflect = (long) (value * SkillFormula.ReflectRate(damage.DamageType, receiver));
        }

        // Rounds up, so 12.1 becomes 13.
        damage.Damage = (long) Math.Ceiling(value);

        return damage;
    }

    /// <summary>
    /// Returns 0 without skill data or formula constants. Critical and block are passed as false,
    /// so buff damage never crits or is blocked here.
    /// </summary>
    public static double CalculateBuffDamage(ISkillCaster caster, ISkillReceiver receiver, ISkill skill,
        BuffEffectData effect) {
        var skillData = skill.Data;
        if (skillData == null)
            return 0;

        var cons = Config.damageformulaconst;
        if (cons == null)
            return 0;

        var realCaster = RealCaster(caster, skill);
        var damageType = skillData.DamageType;

        var baseValue = CalculateBuffBaseValue(realCaster, skill, effect);

        baseValue *= SkillFormula.DamageRate(realCaster, skillData);

        var value = SkillFormula.DamageValue(realCaster,
            receiver,
            damageType,
            skillData.DamageAttribute,
            baseValue,
            RandomStatus.Record,
            false,
            false);

        return value;
    }

    public static ISkillCaster RealCaster(ISkillCaster caster, ISkill skill) {
        // Substitutes the halo carrier only when the halo skill is flagged to use carrier
        // attributes and a carrier exists. Otherwise it returns the caster unchanged.
        if (skill is HaloSkill haloSkill &&
            haloSkill.UseHaloCarrierAttributes && haloSkill.haloCarrier != null)
            return haloSkill.haloCarrier;

        return caster;
    }

    public static void ProcessCriticalAndMiss(ISkillCaster caster, ISkillReceiver receiver, ISkill skill, ref DamageInfo damage) {
        var realCaster = RealCaster(caster, skill);

        // Both flags are reset first, so damage types other than physical and magical end with no
        // critical and no block.
        damage.Critical = false;
        damage.Block = false;

        if (damage.DamageType == DamageType.PHYSICAL || damage.DamageType == DamageType.MAGICAL) {
            SkillFormula.ProcessCriticalAndMiss(realCaster, receiver, out var critical, out var miss, RandomStatus.Record);
            damage.Critical = critical;
            damage.Block = miss;

            // A miss on a Character receiver also raises that character's Block passive-skill
            // event.
            if (miss && receiver is Client.Character.Character character) {
                character.PutPassiveSkillEvent(PassiveSkillEventType.Block,
                    SkillEventParam.Create(character.ID));
            }
        }
    }

    public static void CreateSkillSubCaster(SubCasterEffectData data, ISkill skill, ISkillCaster caster,
        ISkillReceiver receiver, bool watch) {
        if (caster == null || data == null)
            return;

        // Creates data.Count sub-casters, each casting at once on the receiver. A Count of zero or
        // less creates none.
        for (var i = 0; i < data.Count; i++) {
            SubCaster subCaster =
                SubCasterManager.Instance.CreateCaster(
                    data,
                    skill,
                    caster,
                    receiver,
                    watch);

            subCaster.CastSkill(skill.ID, receiver);
        }
    }

    /// <summary>
    /// Returns false when caster or data is null, the caster is not a known Character, the summon
    /// template is missing, or no unit was created.
    /// </summary>
    public static bool CreateSkillSummon(ISkillCaster caster, ISkill skill, SummonEffectData data) {
        if (caster == null || data == null)
            return false;

        BattleStageUnit stageUnit = null;
        var casterObj = Client.Character.Character.GetCharacter(caster.GetID());
        if (casterObj == null)
            return false;
        
        FFVector3 position;
        FFVector3 mirrorPosition;
        FFRotation1 rotation;
        // The chosen position is then pulled back to a reachable point along the line from the
        // caster, using the summon's physics radius.
        FindSummonPosition(caster, data, out position, out mirrorPosition, out rotation);

        
        if (data.summonHero) {
            var heroConfig = Config.Get<ConfHero>(data.summonId);
            if (heroConfig == null) {
                LogMan.Error("id {0} Skill Error:Summon Hero {1} is not exist!", skill.ID,
                    data.summonId);
                return false;
            }

            // Heroes are summoned only for a Hero caster with an owner player. Any other caster
            // leaves stageUnit null, so the method returns false.
            if (casterObj is Hero heroC && heroC.GetOwnerPlayer() != null) {
                position = StageManager.GetReachablePositionNoOnGround(
                        caster.GetActorPosition(), position - caster.GetActorPosition(), heroConfig.physicsRadius);
                
                stageUnit = StageUnitManager.Instance.SummonHero(
                        heroC.GetOwnerPlayer(),
                        data.summonId,
                        position,
                        rotation,
                        data.EffectiveTime,
                        caster.GetID(),
                        !data.SummonVisible,
                        false,
                        summoned => _OnSpawnSummonHero(summoned, caster, skill, data),
                        skill.ID);
            }
        }
        else {
            var monsterConfig = Config.Get<NPCTemplate>(data.summonId);
            if (monsterConfig == null)
            {
                LogMan.Error("id {0} Skill Error:Summon monster {1} is not exist!", skill.ID,
                    data.summonId);
                return false;
            }

            position = StageManager.GetReachablePositionNoOnGround(
                                caster.GetActorPosition(), position - caster.GetActorPosition(), monsterConfig.Present.physicsRadius);
            
            // When the limit is reached, PersistAlive refuses the new summon. Without it,
            // CheckSummonLimitCount has already told the soonest-expiring one to die, and the
            // summon goes ahead.
            if (!CheckSummonLimitCount(caster.GetID(),data.summonId, data.CountLimit, skill.ID, data.PersistAlive) && data.PersistAlive){
                return false;
            }
            
            stageUnit = StageUnitManager.Instance.SummonMonster(
                data.summonId,
                position,
                rotation,
                data.EffectiveTime,
                caster.GetID(),
                !data.SummonVisible,
                false,
                summoned => _OnSpawnSummonMonster(summoned, caster, skill, data),
                skill.ID,
                data.OffBattleWithMaster);

            // Mirror moves the caster itself to the mirrored point and turns it to face the summon
            // rotation's right axis.
            if (data.Mirror) {
                casterObj.Position = mirrorPosition;
                casterObj.Rotation = FFRotation1.LookAt(rotation * FFVector3.right);
            }
        }

        if (stageUnit == null)
            return false;
        
        // Copies the caster's fight-power and PvE shield rates onto the summon, then reports the
        // resulting Basic values to FightRecordMan.
        var bt = stageUnit.Character.GetCharacterBaseData();
        if (bt != null) {
            bt.FightPowerDamageAddRate.Redefine(caster.GetVariableValue(RealAttributeType.REAL_FIGHTPOWER_DAMAGE_ADD_RATE), 1);
            bt.FightPowerDamageReduceRate.Redefine(caster.GetVariableValue(RealAttributeType.REAL_FIGHTPOWER_DAMAGE_REDUCE_RATE), 1);
            bt.PVEShieldDamageAddRate.Redefine(caster.GetVariableValue(RealAttributeType.REAL_PVE_SHIELD_DAMAGE_ADD_RATE), 1);
            bt.PVEShieldDamageReduceRate.Redefine(caster.GetVariableValue(RealAttributeType.REAL_PVE_SHIELD_DAMAGE_REDUCE_RATE), 1);

            FightRecordMan.Instance.OnApplyFightPowerSuppress(stageUnit.Character, (float)bt.FightPowerDamageAddRate.Basic, (float)bt.FightPowerDamageReduceRate.Basic, (float)bt.PVEShieldDamageAddRate.Basic, (float)bt.PVEShieldDamageReduceRate.Basic);
        }
        return true;        
    }
    
    /// <summary>
    /// Spawn callback for heroes. It applies inherited attributes and optional HP and
    /// physical-attack resets computed by the effect data times their weights. It also sets born
    /// and disappear actions when given, parent-death disappearance, and optionally the caster's
    /// camp.
    /// </summary>
    private static void _OnSpawnSummonHero(SummonedHero hero, ISkillCaster caster, ISkill skill, SummonEffectData data)
    {
        if (hero == null || hero.Character == null)
            return;

        _InheritAttribute(caster, hero.Character, data);

        if (data.ResetHP) {
            var hp = data.SummonMonsterHP(caster, skill.Data) * data.HPWeight;
            hero.Character.GetCharacterBaseData().Hp.Redefine(0, hp, (long) hp);
        }

        if (data.ResetPhysicAttack) {
            var physicAttack = data.SummonMonsterPhysicAttack(caster, skill.Data) * data.PhysicAttackWeight;
            hero.Character.GetCharacterBaseData().PhysicAttack.Redefine(physicAttack);
        }

        if (!string.IsNullOrEmpty(data.BornAction))
            hero.Character.BornAction = data.BornAction;
        
        if (!string.IsNullOrEmpty(data.DisappearAction))
            hero.Character.DisapperAction = data.DisappearAction;

        hero.DisappearWhenParentDead = data.DisappearWhenParentDead;
        if (data.CampInheritParent){
            hero.Character.Camp = caster.GetCampType();
        }
    }

    /// <summary>
    /// Same as the hero callback, plus DisplayEidolonEffectiveTime. Born is called last, after
    /// every setting is in place.
    /// </summary>
    private static void _OnSpawnSummonMonster(SummonedMonster monster, ISkillCaster caster, ISkill skill, SummonEffectData data)
    {
        if (monster == null || monster.Character == null)
            return;

        _InheritAttribute(caster, monster.Character, data);

        if (data.ResetHP) {
            var hp = data.SummonMonsterHP(caster, skill.Data) * data.HPWeight;
            monster.Character.GetCharacterBaseData().Hp.Redefine(0, hp, (long) hp);
        }

        if (data.ResetPhysicAttack) {
            var physicAttack = data.SummonMonsterPhysicAttack(caster, skill.Data) * data.PhysicAttackWeight;
            monster.Character.GetCharacterBaseData().PhysicAttack.Redefine(physicAttack);
        }

        if (!string.IsNullOrEmpty(data.BornAction))
            monster.Character.BornAction = data.BornAction;
        
        if (!string.IsNullOrEmpty(data.DisappearAction))
            monster.Character.DisapperAction = data.DisappearAction;

        monster.DisplayEidolonEffectiveTime = data.DisplayEidolonEffectiveTime;
        monster.DisappearWhenParentDead = data.DisappearWhenParentDead;
        if (data.CampInheritParent){
            monster.Character.Camp = caster.GetCampType();
        }
        
        monster.Character.Born();
    }
    
    /// <summary>
    /// Each entry in AttributeTypes maps an attribute to a multiplier, and keys the summon lacks
    /// are skipped. A caster that is neither NPC nor Hero passes nothing on.
    /// </summary>
    private static void _InheritAttribute(ISkillCaster caster, Client.Character.Character monster, SummonEffectData data) {
        if (data == null || data.AttributeTypes == null || data.AttributeTypes.Count == 0)
            return;

        var casterObj = Client.Character.Character.GetCharacter(caster.GetID());
        if (casterObj == null) {
            return;
        }

        if (casterObj is NPC npc) {
            if (npc.AttributeData != null) {
                foreach (var attr in data.AttributeTypes) {
                    var attrVar = monster.GetAttributeVariable(attr.Key);
                    if (attrVar != null) {
                        // Physical defence from an NPC is built from its absolute value and (1 +
                        // rate) × multiplier. Example: rate 0.2 and multiplier 0.5 give 0.6.
                        if (attr.Key == RealAttributeType.REAL_PHYSIC_DEFENCE)
                        {
                            attrVar.Redefine(
                                npc.AttributeData.physic_defence_abs,
                                (1 + npc.AttributeData.physic_defence_rate) * attr.Value,
                                0);
                        }
                        else
                        {
                            attrVar.Redefine(npc.AttributeData.GetRealAttributeValue(attr.Key), attr.Value, 0);
                        }
                    }
                }
            }
        }
        else if (casterObj is Hero hero) {
            if (hero.Data != null && hero.Data.RealData != null) {
                var heroRealData = hero.Data.RealData;

                foreach (var attr in data.AttributeTypes) {
                    var attrVar = monster.GetAttributeVariable(attr.Key);
                    if (attrVar != null) {
                        var heroAttrVar = heroRealData.GetAttributeValue(attr.Key, false);

                        // From a hero, the basic and absolute parts are copied and only the
                        // relative part is scaled by the multiplier.
                        attrVar.Redefine(heroAttrVar.Basic,
                            heroAttrVar.Relative * attr.Value,
                            heroAttrVar.Absolute);
                    }
                }
            }
        }
    }

    private static void FindSummonPosition(ISkillCaster caster, SummonEffectData data, out FFVector3 position, out FFVector3 mirrorPosition, out FFRotation1 rotation) {
        // Random or caster-relative placement gets up to 10 tries. Absolute, non-random placement
        // uses data.Position directly with no ground check.
        if (data.RandomPosition || !data.AbsoluteSpace) {
            for (int i = 0; i < 10; i++) {
                if (data.RandomPosition) {
                    var randomRotate = FightRandomMan.Instance.RandomRotation();
                    var randomOffect = randomRotate.ToVector3() * data.RandomPositionRadius;
                    position = caster.GetActorPosition() + randomOffect;
                    mirrorPosition = caster.GetActorPosition() - randomOffect;
                    rotation = caster.GetActorRotation() * FFRotation1.LookAt(data.Direction);
                    // A random spot is accepted only if both it and the opposite mirror point have
                    // ground beneath them.
                    if (_checkGround(position) && _checkGround(mirrorPosition))
                        return;
                }
                else {
                    // The relative offset follows the caster's facing and shrinks 10% per try.
                    // Example: an offset of length 4 tries 4, 3.6, … down to 0.4.
                    var offset = caster.GetActorRotation() * data.Position * (1 - i * 0.1f);

                    position = caster.GetActorPosition() + offset;
                    mirrorPosition = caster.GetActorPosition();
                    rotation = caster.GetActorRotation() * FFRotation1.LookAt(data.Direction);
                    if (_checkGround(position))
                        return;
                }
            }
        }
        else {
            position = data.Position;
            mirrorPosition = caster.GetActorPosition();
            rotation = FFRotation1.LookAt(data.Direction);
            return;
        }

        // Reached only when all 10 tries fail; the summon then falls back to the caster's own
        // position and facing.
        position = caster.GetActorPosition();
        rotation = caster.GetActorRotation();
        mirrorPosition = caster.GetActorPosition();
    }

    private static bool _checkGround(FFVector3 position) {
        FFRaycastHit hit;
        // The ray starts 10 units above the point and reaches 74 down, so ground from 10 above to
        // 64 below counts.
        position.y += 10;
        if (StageCollisionManager.Instance.Raycast(position, -FFVector3.up, out hit, 74f,
                LayerConstants.GroundLayerMask))
            return true;

        return false;
    }
    
    /// <summary>
    /// Returns true and starts damping for data.EffectiveTime whenever skill and data are non-null.
    /// </summary>
    public static bool CameraDamping(ISkillCaster caster, ISkill skill, CameraDampingEffectData data)
    {
        if (skill != null && data != null)
        {
            FightCameraManager.Instance.Damping(data, data.EffectiveTime);
            return true;
        }
        
        return false;
    }

    public static bool CameraDampingAddition(ISkillCaster caster, SkillData skill, CameraDampingEffectData data,
        int key, float cd) {
        if (skill != null && data != null)
        {
            // The additive variant passes a key and cooldown through to FightCameraManager.
            FightCameraManager.Instance.AdditionDamping(data, data.EffectiveTime, key, cd);
            return true;
        }
        
        return false;
    }

    public static void ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, EffectData data, bool watch = false)
    {
        if (data == null || caster == null)
        {
            LogMan.Warning("参数无效，无法处理效果");
            return;
        }

        // The chance is data.Chance, optionally multiplied by a level factor and the critical and
        // miss ratios. Example: 0.5 × ratio 0.4 = 0.2, so a roll of 0.3 skips the effect.
        var chance = data.Chance;
        if (data.ChanceLevelUp)
            chance *= data.ChanceFactor(caster, skill.Data);

        if (data.UseCriticalRate && Config.damageformulaconst != null && receiver != null) {
            chance *= (float) SkillFormula.CriticalRatio(caster, receiver);
        }

        if (data.UseMissRate && Config.damageformulaconst != null && receiver != null) {
            chance *= (float) SkillFormula.MissRatio(caster, receiver);
        }
        
        var random = Singleton<FightRandomMan>.Instance.RandomSingle();
        if (random > chance)
        {
            return;
        }
        
        // Both modes cast straight on the given receiver, with no camp, element or self checks.
        if (data.OnlyUseCaster())
        {
            data.CastEffect(skill, caster, receiver, watch);
        }
        else if (data.UseParentReceiver())
        {
            data.CastEffect(skill, caster, receiver, watch);
        }
        else
        {
            bool hit = false;
            // A self-target cast needs the caster to be a Character of matching element, and it
            // does not count as a hit.
            if (EffectData.IsTargetType((EffectTargetType)data.TargetType, EffectTargetType.Self))
            {
                Client.Character.Character character = caster as Client.Character.Character;
                if (character != null && EffectData.IsElementMatch(
                        character.GetElementType(), (HeroElement)data.ElementType))
                {
                    data.CastEffect(skill, caster, character, watch);
                }
            }

            //自己是否命中受击者
            if (receiver != null && EffectData.IsTarget(
                    (EffectTargetType)data.TargetType, caster.GetCampType(), receiver.GetCampType())
                 && EffectData.IsElementMatch(receiver.GetElementType(), (HeroElement)data.ElementType))
            {
                // Excluding the caster here keeps a self-targeted caster from receiving the effect
                // twice.
                if (caster.GetID() != receiver.GetID() &&
                    receiver.CanReceiveEffect(caster, data))
                {
                    data.CastEffect(skill, caster, receiver, watch);
                    hit = true;
                }
            }

            // The area pass runs only for enemy or partner targeting and collects around the
            // caster's position. It skips the caster and the receiver, which were already handled
            // above.
            if (data.AreaType != EffectAreaType.None &&
                EffectData.IsTargetType((EffectTargetType)data.TargetType, EffectTargetType.Enemy | EffectTargetType.Partner))
            {
                TargetList.Clear();
                SkillReceiverCollector.Collect(caster.GetActorPosition(),
                    caster.GetActorPosition(),
                    caster,
                    (EffectTargetType)data.TargetType,
                    data.AreaType,
                    data.AreaRadius,
                    data.AreaRange,
                    TargetList,
                    (HeroElement)data.ElementType,
                    data.IgnoreTargetable);

                for (int i = 0; i < TargetList.Count; ++i)
                {
                    var target = TargetList[i];
                    if (target.GetID() != caster.GetID()
                     && (receiver == null || target.GetID() != receiver.GetID()))
                    {
                        if (EffectData.IsTarget((EffectTargetType)data.TargetType, caster.GetCampType(), target.GetCampType()))
                        {
                            if (target.CanReceiveEffect(caster, data))
                            {
                                data.CastEffect(skill, caster, target, watch);
                                hit = true;
                            }
                        }                    
                    }
                }                
                
                TargetList.Clear();
            }
            
            // OnSkillEffectHit fires at most once per call, when any non-self target received the
            // effect.
            if (hit)
            {
                caster.OnSkillEffectHit(skill, data);
            }
        }
    }

    /// <summary>
    /// Sub-caster version. Chance and casting use the sub-caster and its skill and watch flag.
    /// Without an area, only the receiver is checked. With an area, targets are collected between
    /// the sub-caster and dst, and the receiver is affected only if the collector returns it.
    /// </summary>
    public static void ProcessEffect(EffectData data, SubCaster subCaster, FFVector3 dst, ISkillReceiver receiver)
    {
        if (data == null || subCaster == null)
        {
            LogMan.Warning("参数无效，无法处理效果");
            return;
        }

        var chance = data.Chance;
        if (data.ChanceLevelUp)
            chance *= data.ChanceFactor(subCaster, subCaster.Skill.Data);

        if (data.UseCriticalRate && Config.damageformulaconst != null && receiver != null) {
            chance *= (float) SkillFormula.CriticalRatio(subCaster, receiver);
        }

        if (data.UseMissRate && Config.damageformulaconst != null && receiver != null) {
            chance *= (float) SkillFormula.MissRatio(subCaster, receiver);
        }
        
        var random = Singleton<FightRandomMan>.Instance.RandomSingle();
        if (random > chance)
        {
            return;
        }
        
        if (data.OnlyUseCaster())
        {
            data.CastEffect(subCaster.Skill, subCaster, receiver, subCaster.Watch);
        }
        else if (data.UseParentReceiver())
        {
            data.CastEffect(subCaster.Skill, subCaster, receiver, subCaster.Watch);
        }
        else
        {
            bool hit = false;

            if (data.AreaType == EffectAreaType.None) {
                if (receiver != null && EffectData.IsTarget(
                        (EffectTargetType)data.TargetType, subCaster.GetCampType(), receiver.GetCampType()) && EffectData.IsElementMatch(
                        receiver.GetElementType(), (HeroElement)data.ElementType)) {
                    if (receiver.CanReceiveEffect(subCaster, data)) {
                        data.CastEffect(subCaster.Skill, subCaster, receiver, subCaster.Watch);
                        hit = true;
                    }
                }
            }
            else {
                TargetList.Clear();
                SkillReceiverCollector.Collect(subCaster.GetActorPosition(),
                    dst,
                    subCaster,
                    (EffectTargetType)data.TargetType,
                    data.AreaType,
                    data.AreaRadius,
                    data.AreaRange,
                    TargetList,
                    (HeroElement)data.ElementType,
                    data.IgnoreTargetable);

                for (int i = 0; i < TargetList.Count; ++i)
                {
                    var skillReceiver = TargetList[i];
                    // A self-targeted effect is redirected to the sub-caster's owning Character,
                    // and that does not count as a hit.
                    if (subCaster.GetID() == skillReceiver.GetID())
                    {
                        if (EffectData.IsTargetType((EffectTargetType)data.TargetType, EffectTargetType.Self))
                        {
                            Client.Character.Character caster = subCaster.Caster;
                            if (caster != null)
                            {
                                data.CastEffect(subCaster.Skill, subCaster, caster, subCaster.Watch);
                            }
                        }
                    }
                    else
                    {
                        if (EffectData.IsTarget((EffectTargetType)data.TargetType, subCaster.GetCampType(), skillReceiver.GetCampType()))
                        {
                            if (skillReceiver.CanReceiveEffect(subCaster, data))
                            {
                                data.CastEffect(subCaster.Skill, subCaster, skillReceiver, subCaster.Watch);
                                hit = true;
                            }
                        }                    
                    }
                }                
                
                TargetList.Clear();
            }

            if (hit)
            {
                subCaster.OnSkillEffectHit(subCaster.Skill, data);
            }
        }
    }
    #endregion

    /// <summary>
    /// Shared scratch list for both ProcessEffect overloads. It is cleared around each use so it
    /// holds nothing between calls.
    /// </summary>
    private static readonly List<ISkillReceiver> TargetList = new List<ISkillReceiver>();
    
    /// <summary>
    /// A maxCount of 0 means unlimited. Otherwise it counts the master's summons of npcId for this
    /// skill and tracks the one with the least time left. Example: limit 2 with two alive at 3 s
    /// and 8 s left returns false, and unless persistAlive the 3 s one is told to die.
    /// </summary>
    private static bool CheckSummonLimitCount(int masterId, int npcId, int maxCount, int skillId = 0, bool persistAlive = false) {
        if (maxCount == 0)
            return true;
        
        using(var monsters = StageUnitManager.Instance.GetSummonedMonsters(masterId, skillId)) {
            var minLeftTime = float.MaxValue;
            SummonedMonster deadSoonMonster = null;
            var count = 0;
            for (var i = 0; i < monsters.Count; i++) {
                var monster = monsters[i] as SummonedMonster;
                if (monster == null)
                    continue;
                if (monster.GetTemplateID() != npcId)
                    continue;
                if (monster.LeftTime < minLeftTime) {
                    minLeftTime = monster.LeftTime;
                    deadSoonMonster = monster;
                }
                count++;
            }
            
            if (count >= maxCount && deadSoonMonster != null) {
                if(!persistAlive)
                    deadSoonMonster.TimeToDie();
                return false;
            }
        }
        return true;
    }
}
}
