/*
 * Works out what level a monster should be and turns configuration tables into its combat
 * attributes. GetNPCLevel tries a series of rules in order and stops at the first one that gives a
 * level: a per-stage override, hero-trial rules, a fixed dungeon level, fight-power matching, and
 * finally the template level or the host player's level. GetNPCAttributeData reads the attribute
 * row for that level and scales it by a ratio table, and GetNPCMaxHP derives maximum HP from the
 * result. RebuildNPCData scales the attribute data in place for solo and nightmare dungeons, then
 * copies the values into a character's data. Most branches read the StageManager and PlayerManager
 * singletons, so results depend on the current stage and players.
 */
using UnityEngine;
using CALTAVIA;
using Unique;
using Unique.Collections;
using Metadata;
using Client;
using CALTAVIA.Fight;

namespace Client.Character
{
    /// <summary>
    /// Holds no fields of its own; every result comes from config tables and the stage and player
    /// manager singletons.
    /// </summary>
    public class CharacterAttributeMan : Singleton<CharacterAttributeMan>
    {
        /// <summary>
        /// Returns the level for the NPC template, or 1 when the template is missing; meta is
        /// optional and only its overrideLevel is read.
        /// </summary>
        public int GetNPCLevel(int templateId, NormalMonsterMetadata meta = null)
        {
            int level = 1;
            NPCTemplate template = Config.Get<NPCTemplate>(templateId);
            if (template == null)
                return level;

            //有关卡特殊配置，优先按照关卡配置读取怪物等级
            if(meta != null)
            {
                // An overrideLevel of zero or less means no override, and the rules below are used
                // instead.
                if (meta.overrideLevel > 0)
                    return meta.overrideLevel;
            }

            // This is null on stages that have no dungeon template, but the null check only
            // happens at the generic dungeon branch below.
            ConfDungeon dungeonTemplate = StageManager.Instance.CurrentDungeonTemplate;
            // The hero-trial rules are checked before the generic dungeon rules, so they take
            // precedence over use_dungeon_monster_level.
            if (StageManager.Instance.GetPlayType() == DungeonPlayType.HeroTrial)
            {
                int dungeonID = StageManager.Instance.CurrentDungeonID;
                if (Bean<HeroTrialMan>.Instance.CanReduceDifficulty(dungeonID))
                {
                    //根据玩家战力计算难度
                    long fightpower = Bean<HeroTrialMan>.Instance.GetRealHeroTrialRecommendFightPower(dungeonID);
                    // For example, a recommended power of 10000 with an adaptive difference of 0.1
                    // and an offset of -0.05 becomes 10000 * 1.05 = 10500; the cast truncates any
                    // fraction.
                    fightpower = (long)(fightpower * (1 + template.adaptive_fight_power_difference + dungeonTemplate.match_fight_power_offset));
                    int monsterLevel = GetFightPowerMatchMonsterLevel(fightpower, dungeonTemplate);
                    // A result of 0 means no table row lies at or below the scaled power, so
                    // control falls through to the dungeon rules.
                    if (monsterLevel > 0)
                    {
                        return monsterLevel;
                    }
                }
                else
                {
                    //忽视难度则按照推荐等级
                    return Bean<HeroTrialMan>.Instance.GetHeroTrialDifficulty(dungeonID);
                }
            }

            if (dungeonTemplate != null)
            {
                // A fixed dungeon level takes precedence over fight-power matching.
                if (dungeonTemplate.use_dungeon_monster_level)
                    return dungeonTemplate.dungeon_monster_level;
                else if (dungeonTemplate.use_fight_power_match)
                {
                    long fightpower = 0;
                    // In co-op play the level uses the average fight power of every player in
                    // PlayerManager; in other modes it uses the host player's power alone.
                    if (dungeonTemplate.playType.IsCoopBattle())
                    {
                        int teamCount = 0;
                        SortedTable<PlayerId, Player>.Enumerator it = PlayerManager.Instance.GetEnumerator();
                        while (it.MoveNext())
                        {
                            Player p = it.Current.Value;
                            fightpower += p.FightPower;
                            teamCount++;
                        }
                        // This is integer division, so powers of 1000 and 1501 across 2 players
                        // average to 1250.
                        fightpower = fightpower / teamCount;
                    }
                    else
                        fightpower = PlayerManager.Instance.GetHostPlayer().FightPower;

                    // Applies the same scaling as the hero-trial branch, before the table lookup.
                    fightpower = (long)(fightpower * (1 + template.adaptive_fight_power_difference + dungeonTemplate.match_fight_power_offset));
                    int monsterLevel = GetFightPowerMatchMonsterLevel(fightpower, dungeonTemplate);
                    if (monsterLevel > 0)
                        return monsterLevel;
                }
            }

            // The template's own level is used only outside adaptive-attribute stages; otherwise
            // the level comes from the matching table.
            if (template.use_template_level && !StageManager.Instance.IsAdaptiveAttributeStage())
            { //2018年1月2号需求修改：常规关卡和大厅消息怪物等级固定，全部为配表上读取数据
                //使用配置表中的等级
                level = template.level;
            }
            else
            {
                //否则按照玩家等级取最接近的值

                ConfMonsterAttributeMatchingTable config = Config.monsterattributematchingtable;

                // adaptive_level_difference can be negative, which aims below the player's level;
                // GetNearestLevel then picks the closest level the table defines.
                int userLevel = PlayerManager.Instance.GetHostPlayer().Level + template.adaptive_level_difference;

                level = config.GetNearestLevel(userLevel);
            }

            return level;
        }

        /// <summary>
        /// Reads the rows in enumeration order and keeps the last one whose fight_power is at or
        /// below the given power, stopping at the first row above it, so the rows must be sorted by
        /// rising fight_power. For example, rows 1000→5, 2000→10 and 3000→15 with a power of 2500
        /// keep the 2000 row and return 10. Stripped play types read a separate table.
        /// </summary>
        private int GetFightPowerMatchMonsterLevel(long fightpower, ConfDungeon dungeonTemplate)
        {
            if (dungeonTemplate.playType.IsStripped())
            {
                var confDict = Config.ReadFullDict<ConfRandomDungeonFightPowerMatch>();
                var enumerator = confDict.Values.GetEnumerator();
                ConfRandomDungeonFightPowerMatch conf = null;
                while (enumerator.MoveNext())
                {
                    var val = enumerator.Current;
                    // A null row also ends the walk, just as a row above the power does.
                    if (val != null && val.fight_power <= fightpower)
                        conf = val;
                    else
                        break;
                }
                if(conf != null)
                {
                    return conf.monster_level;
                }
            }
            else
            {
                var confDict = Config.ReadFullDict<ConfFightPowerToMonsterLevel>();
                var enumerator = confDict.Values.GetEnumerator();
                ConfFightPowerToMonsterLevel conf = null;
                while (enumerator.MoveNext())
                {
                    var val = enumerator.Current;
                    if (val != null && val.fight_power <= fightpower)
                        conf = val;
                    else
                        break;
                }
                if (conf != null)
                {
                    return conf.monster_level;
                }
            }
            // Returns 0 when the table is empty or its first row already exceeds the power;
            // GetNPCLevel reads 0 as "try the next rule".
            return 0;
        }

        /// <summary>
        /// Max HP is hp * (1 + hp_rate), truncated; for example, hp 5000 with hp_rate 0.2 gives
        /// 6000. The solo and nightmare multipliers are not applied here, because those run only
        /// inside RebuildNPCData.
        /// </summary>
        public long GetNPCMaxHP(int templateId, int monsterLevel)
        {

            var attri = GetNPCAttributeData(templateId, monsterLevel);
            // The initial arguments are overwritten by the Redefine call on the next line, which
            // uses the same form as Hp in RebuildNPCData.
            var hpRange = new RangeAttributeVariable_long(0, 100, 100, 1, 0, 1, 0);
            hpRange.Redefine(0, attri.hp * (1 + attri.hp_rate), (long)(attri.hp * (1 + attri.hp_rate)), 1, 0, 1, 0);
            return (long)hpRange.Max;
        }

        //根据模板id和属性加成id，得到加成值
        public MonsterAttributeData GetNPCAttributeData(int templateId, int monsterLevel)
        {
            // When the template or the level row is missing, the method returns this default: hp
            // 100 and every other attribute left at its default.
            MonsterAttributeData ret = new MonsterAttributeData { hp = 100 };

            NPCTemplate template = Config.Get<NPCTemplate>(templateId);
            if (template != null)
            {
                MonsterTemplate monster = template as MonsterTemplate;
                // Monster logic exists only for MonsterTemplate instances, and it is used only to
                // scale HP for monsters that have a weakness.
                MonsterLogicTemplate logic = monster != null ? Config.Get<MonsterLogicTemplate>(monster.logicId) : null;

                ConfMonsterAttributeRatio attriRatio = Config.Get<ConfMonsterAttributeRatio>(template.monster_attribute_ratio_id, false);


                //monsterattribute配置表id规则修改，添加模板ID每个关卡类型默认配置统一到一个排序（Dev-8257）
                long konkey = (long)template.monster_attribute_id * 1000000 + monsterLevel;

                // The lookup key is monster_attribute_id * 1000000 + monsterLevel, so id 42 at
                // level 7 gives 42000007; levels must stay below 1000000 or two ids would share a
                // key. A missing dictionary or key logs an error and returns the default.
                if (Config.monsterAttributeLevelId==null || Config.monsterAttributeLevelId.ContainsKey( konkey) == false)
                {
                    LogMan.Error("monsterattribute表中id={0}的level_attrs属性没配置", template.monster_attribute_id);
                    return ret;
                }

                ConfDataMonsterAttOfLevel lvlAttri = Config.monsterAttributeLevelId[konkey];

                if (lvlAttri != null && lvlAttri.attributes != null)
                {
                    for (int i = 0; i < lvlAttri.attributes.Length; ++i)
                    {
                        ConfAttribute att = lvlAttri.attributes[i];
                        // Each attribute is scaled by its own ratio from the ratio row, or by 1
                        // when the template has no ratio row.
                        float radio = attriRatio != null ? attriRatio.GetRatio(att.attribute_type) : 1;

                        // HP is also multiplied by weaknessHPRadio when the monster logic has a
                        // weakness.
                        if (att.attribute_type == AttributeType.HP)
                        {
                            if (logic != null)
                                radio *= (logic != null && logic.hasWeakness) ? logic.weaknessHPRadio : 1;
                        }

                        // Stores value times ratio as a double; for example, a value of 200 with a
                        // ratio of 1.5 stores 300.
                        ret.SetAttributeValue(att.attribute_type, 1d * att.value * radio);
                    }
                }
            }

            return ret;
        }

        //刷新NPC属性
        public void RebuildNPCData(CharacterBaseData data, MonsterAttributeData attribute)
        {
            // A null attribute leaves the data unchanged.
            if (attribute == null) return;
            // Both dungeon multipliers change the attribute object in place before any value is
            // copied out, so passing the same object a second time scales it again.
            SetAttributeBySoloDungeon(attribute);
            SetAttributeByNightmareDungeon(attribute);
            // Attack and defence combine an absolute value with a (1 + rate) multiplier; the
            // remaining stats are copied with a multiplier of 1.
            data.PhysicAttack.Redefine(attribute.physic_attack_abs, 1 + attribute.physic_attack_rate, 0);
            data.PhysicDefence.Redefine(attribute.physic_defence_abs, 1 + attribute.physic_defence_rate, 0);
            data.IgnoreDefence.Redefine(attribute.ignore_defence_rate, 1, 0);

            // Uses the same HP formula as GetNPCMaxHP, but applied after the dungeon multipliers.
            data.Hp.Redefine(0, attribute.hp * (1 + attribute.hp_rate), (long)(attribute.hp * (1 + attribute.hp_rate)), 1, 0, 1, 0);

            // The lines from here on copy each attribute field one-to-one into the matching
            // character stat.
            data.PhysicPenetrationAbs.Redefine(attribute.physic_penetration_abs, 1, 0);
            data.PhysicPenetrationRate.Redefine(attribute.physic_penetration_rate, 1, 0);
            data.PhysicProtectRate.Redefine(attribute.physic_protect_rate, 1, 0);
            data.MagicPenetrationRate.Redefine(attribute.magic_penetration_rate, 1, 0);
            data.MagicProtectRate.Redefine(attribute.magic_protect_rate, 1, 0);
            data.HolyAttackAbs.Redefine(attribute.holy_attack_abs, 1, 0);
            data.HolyAttackAbsResistance.Redefine(attribute.holy_attack_abs_resistance, 1, 0);
            data.PhysicCritical.Redefine(attribute.physic_critical, 1, 0);
            data.PhysicCriticalResistance.Redefine(attribute.physic_critical_resistance, 1, 0);
            data.PhysicCriticalRate.Redefine(attribute.physic_critical_rate, 1, 0);
            data.PhysicCriticalResistanceRate.Redefine(attribute.physic_critical_resistance_rate, 1, 0);
            data.PhysicCriticalDamage.Redefine(attribute.physic_critical_damage, 1, 0);
            data.PhysicCriticalResistanceDamage.Redefine(attribute.physic_critical_resistance_damage, 1, 0);
            data.PhysicVampirism.Redefine(attribute.physic_vampirism, 1, 0);
            data.PhysicAttacksReflect.Redefine(attribute.physic_attacks_reflect, 1, 0);
            data.CureRecovery.Redefine(attribute.cure_recovery, 1, 0);
            data.AllRecovery.Redefine(attribute.all_recovery, 1, 0);
            data.Miss.Redefine(attribute.miss, 1, 0);
            data.MissRate.Redefine(attribute.miss_rate, 1, 0);
            data.Hit.Redefine(attribute.hit, 1, 0);
            data.HitRate.Redefine(attribute.hit_rate, 1, 0);
            data.AttackAccelerate.Redefine(attribute.attack_accelerate, 1, 0);
            data.CastAccelerate.Redefine(attribute.cast_accelerate, 1, 0);
            data.CdReduceRate.Redefine(attribute.cd_reduce_rate, 1, 0);
            data.DamageAddRate.Redefine(attribute.damage_add_rate, 1, 0);
            data.DamageReduceRate.Redefine(attribute.damage_reduce_rate, 1, 0);
            data.PhysicDamageReduceRate.Redefine(attribute.physic_damage_reduce_rate, 1, 0);
            data.PhysicDamageAddRate.Redefine(attribute.physic_damage_add_rate, 1, 0);
            data.FireDamageReduceRate.Redefine(attribute.fire_damage_reduce_rate, 1, 0);
            data.FireDamageAddRate.Redefine(attribute.fire_damage_add_rate, 1, 0);
            data.IceDamageReduceRate.Redefine(attribute.ice_damage_reduce_rate, 1, 0);
            data.IceDamageAddRate.Redefine(attribute.ice_damage_add_rate, 1, 0);
            data.NatureDamageReduceRate.Redefine(attribute.nature_damage_reduce_rate, 1, 0);
            data.NatureDamageAddRate.Redefine(attribute.nature_damage_add_rate, 1, 0);
            data.DemonDamageReduceRate.Redefine(attribute.demon_damage_reduce_rate, 1, 0);
            data.DemonDamageAddRate.Redefine(attribute.demon_damage_add_rate, 1, 0);
            data.MultiTimesDamageRate.Redefine(attribute.multi_times_damage_rate, 1, 0);
            data.MoveSpeed.Redefine(attribute.move_speed, 1, 0);
            data.SkillDamageRate.Redefine(attribute.skill_damage_rate, 1, 0);
            data.MissCureRate.Redefine(attribute.miss_cure_rate, 1, 0);
        }

        /// <summary>
        /// This overload sets only the shields, with the maximum and current value both set to the
        /// configured amount; it does not apply the dungeon multipliers.
        /// </summary>
        public void RebuildNPCData(CharacterData data, MonsterAttributeData attribute)
        {
            if (attribute == null) return;
            data.WeakShield.Redefine(0, attribute.weak_shield, attribute.weak_shield, 1, 0, 1, 0);
            data.WeakShieldRecoverPerSecond.Redefine(attribute.weak_shield_recover, 1, 0);
            data.StrongShield.Redefine(0, attribute.strong_shield, attribute.strong_shield, 1, 0, 1, 0);
            data.StrongShieldRecoverPerSecond.Redefine(attribute.strong_shield_recover, 1, 0);
        }

        /// <summary>
        /// Runs only in a battle stage that is not co-op, has a dungeon template, and limits heroes
        /// to 1. Each configured entry multiplies its attribute; for example, hp 6000 times 0.8
        /// gives 4800.
        /// </summary>
        private void SetAttributeBySoloDungeon(MonsterAttributeData attribute)
        {
            if (StageManager.Instance.IsBattleStage() == false) return;
            // 如果是多人副本,则无需执行单人副本的操作
            if (StageManager.Instance.IsCoopBattle()) return;
            // 或者这个选择是连接来试玩的,这种情况也不需要
            if (StageManager.Instance.CurrentDungeonTemplate == null) return;
            if (StageManager.Instance.CurrentDungeonTemplate.limit_hero_num == 1)
            {
                ConfAttribute[] soloDungeonEnemyRate = Config.dungeonconst.solo_dungeon_enemy_rate;
                if (soloDungeonEnemyRate != null)
                {
                    for (int i = 0; i < soloDungeonEnemyRate.Length; i++)
                    {
                        ConfAttribute att = soloDungeonEnemyRate[i];
                        var attValue = attribute.GetAttributeValue(att.attribute_type);
                        var revised = attValue * att.value;
                        attribute.SetAttributeValue(att.attribute_type, revised);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same guards but checks for a nightmare dungeon instead, and it is skipped when
        /// DungeonMan is absent. Because it runs after the solo step, a dungeon that is both solo
        /// and nightmare gets both factors multiplied together.
        /// </summary>
        private void SetAttributeByNightmareDungeon(MonsterAttributeData attribute)
        {
            if (StageManager.Instance.IsBattleStage() == false) return;
            if (StageManager.Instance.IsCoopBattle()) return;
            if (StageManager.Instance.CurrentDungeonTemplate == null) return;
            if (Bean<DungeonMan>.Instance != null && Bean<DungeonMan>.Instance.IsNightmareDungeon(StageManager.Instance.CurrentDungeonTemplate.id))
            {
                ConfAttribute[] nightmaredungeonenemyrate = Config.dungeonconst.nightmare_dungeon_enemy_rate;
                if (nightmaredungeonenemyrate != null)
                {
                    for (int i = 0; i < nightmaredungeonenemyrate.Length; i++)
                    {
                        ConfAttribute conf = nightmaredungeonenemyrate[i];
                        var attValue = attribute.GetAttributeValue(conf.attribute_type);
                        var fixedValue = attValue * conf.value;
                        attribute.SetAttributeValue(conf.attribute_type, fixedValue);
                    }
                }
            }
        }

    }
}
