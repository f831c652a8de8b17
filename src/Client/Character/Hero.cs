/*
 * Hero adds to Character the per-hero state that a player's unit needs in fights and in town:
 * rage, an ultimate cooldown, equipped skill slots, a team position and an avatar or assistant
 * role. A rebuild of character data equips skills from the hero data into a HeroSkillList and
 * creates them in the skill processor. It then copies the real attributes onto the base data and
 * zeroes the play-type rates that don't apply to the current dungeon. Each tick advances the
 * ultimate cooldown and regenerates rage and HP at in-battle or off-battle rates, or puts the hero
 * to sleep after firing a death event. While the hero is transforming or has changed skills, the
 * skill getters return those alternative slot arrays, falling back to the normal slots when an
 * alternative is missing.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Fight;
using Unique;

namespace Client.Character
{
    /// <summary>
    /// 角色
    /// </summary>
    public class Hero : Character
    {
        /// <summary>
        /// Set by the constructor or SetIsMainHero. Only a main hero takes its Gender and
        /// GenderSignal from the owner's player info.
        /// </summary>
        public bool IsMainHero { get { return _isMainHero; } }

        /// <summary>
        /// False whenever no hero data is attached, including after Destroy has cleared it.
        /// </summary>
        public bool IsHiredHero { get { return Data != null ? Data.isHiredHero : false; } }

        //所属的玩家的角色Id。
        private PlayerId ownerPlayerId;

        //数据
        private DataHero heroData;
        /// <summary>
        /// Null before data is set and after Destroy. AttackType and ResetMoveSpeed read through it
        /// without a check, so they need a hero that still has data.
        /// </summary>
        public DataHero Data { get { return heroData; } }

        /// <summary>
        /// Only a main hero looks up the owner's PlayerInfo. Every other hero reports male whatever
        /// its skin or data.
        /// </summary>
        public Gender Gender
        {
            get
            {
                if (IsMainHero)
                {
                    return _GetOwernPlayerInfo().Gender;
                }

                return Gender.GENDERTYPE_MALE;
            }
        }

        /// <summary>
        /// For a main hero, a non-empty skin sex string wins, and otherwise a female owner gives
        /// "f". Every remaining case gives "m". For example, a main hero with no skin sex and a
        /// female owner gives "f", and a non-main hero gives "m" even with a female skin.
        /// </summary>
        public string GenderSignal
        {
            get
            {
                if (IsMainHero)
                {
                    if (Skin != null && !Skin.sex.IsNullOrEmpty())
                    {
                        return Skin.sex;
                    }

                    if (_GetOwernPlayerInfo().Gender == Gender.GENDERTYPE_FEMALE)
                    {
                        return "f";
                    }
                }

                return "m";
            }
        }

        /// <summary>
        /// Reads the attack type straight from the hero config, so Data and its Conf must be
        /// present.
        /// </summary>
        public HeroAttackType AttackType { get { return Data.Conf.attack_type; } }

        //大招冷却时间
        private readonly Counter _ultiSkillCoolTime = new Counter(float.PositiveInfinity);
        /// <summary>
        /// OnTick increases this counter by the stage delta on every tick while the hero is awake
        /// and alive. IsUltiSkillReady requires it to report IsExceed in addition to full rage.
        /// </summary>
        public Counter UltiSkillCoolTime { get { return _ultiSkillCoolTime; } }

        //怒气值
        private float _rage;
        /// <summary>
        /// AddRage and MinusRage keep this between 0 and MaxRage, but SetRage assigns any value
        /// without clamping.
        /// </summary>
        public float Rage { get { return _rage; } }

        //怒气上限
        public static float MaxRage { get { return Config.roleconst.max_rage; } }
        /// <summary>
        /// These statics are shared by every hero and are overwritten from the same config section
        /// each time a Hero is constructed.
        /// </summary>
        public static float AssistantRoleAttackCoefficient;
        /// <summary>
        /// Multiplies incoming damage in Damage for a hero that is not the avatar, with the result
        /// truncated to an int.
        /// </summary>
        private static float AssistantRoleInjuredCofficient;
        /// <summary>
        /// Multiplies the damaged-rage rate in GetHurtRageGainedRate for a hero that is not the
        /// avatar.
        /// </summary>
        private static float AssistantRoleRageCofficient;

        //技能列表
        private readonly HeroSkillList _skillList = new HeroSkillList();

        //阵灵技能
        private int _eidolonSkill;

        //英雄队伍内位置数据
        public HeroTeamPositionData TeamPosData = new HeroTeamPositionData();

        /// <summary>
        /// Base data is initialised only when data is non-null, but the assistant coefficients and
        /// the in-battle HP timer are always set up. The view is created only after the ownership,
        /// main-hero, town and avatar fields are assigned. The state machine starts here only when
        /// the runtime type is exactly Hero. For a subclass, its own constructor body has not run
        /// yet at this point, so a subclass has to start the state machine itself.
        /// </summary>
        public Hero(FightCore core, int id, DataHero data, bool isMainHero, PlayerId roleId, bool isInTown, bool isAvatar, DataCharacterSkin skin)
            : base(core, id, "Hero", skin, true)
        {
            Camp = EffectCampType.Good;
            HitLayer = LayerConstants.HeroLayer;
            if (data != null)
                GetCharacterBaseData().InitHeroData(roleId, data);

            AssistantRoleAttackCoefficient = Config.fight.assistantHero.assistantRoleAttackCoefficient;
            AssistantRoleInjuredCofficient = Config.fight.assistantHero.assistantRoleInjuredCofficient;
            AssistantRoleRageCofficient = Config.fight.assistantHero.assistantRoleRageCofficient;
            // _OnBattleEffect uses this counter on every in-battle tick, so it must exist before
            // the first tick. Its interval comes from the hero fight config.
            _onBattleHPRecoverTimer = new Counter(Config.fight.hero.hpRecoverInterval);

            SetHeroData(data);
            ownerPlayerId = roleId;
            _isMainHero = isMainHero;
            IsInTown = isInTown;
            _isAvatar = isAvatar;

            CreateView();
            if (GetType() == typeof(Hero))
            {
                RunFsm();
            }
        }

        /// <summary>
        /// Clearing the data before the base teardown makes the null-checked getters fall back:
        /// IsHiredHero becomes false, SwitchSkill 0 and skill levels 1.
        /// </summary>
        public override void Destroy()
        {
            SetHeroData(null);
            base.Destroy();
        }

        /// <summary>
        /// Only swaps the reference. Stats and skills change only when _RebuildCharacterData runs
        /// again.
        /// </summary>
        public void SetHeroData(DataHero info)
        {
            heroData = info;
        }


        //切换技能
        public int SwitchSkill { get { return Data == null ? 0 : Data.SwitchSkill; } }

        /// <summary>
        /// Set in OnTick when the hero is found dead, so the death event fires once. While it is
        /// set, AI ticks, regeneration and cooldown advance are skipped until the hero is alive and
        /// not disappeared.
        /// </summary>
        private bool _sleep = false;//开启休眠

        /// <summary>
        /// Toggled by ChangeToAvatar and ChangeToAssistant. Through IsAvatar it decides the
        /// assistant damage and rage coefficients, the view radius and the foot effect.
        /// </summary>
        private bool _isAvatar = false;//在场

        private bool _isMainHero = false;//是否主角


        public PlayerId GetOwnerPlayerRoleID()
        {
            return ownerPlayerId;
        }

        // 重置移动速度
        public void ResetMoveSpeed()
        {
            // Puts move speed back to the value held in the hero's real data. heroData must be
            // non-null.
            DataHeroRealData realData = heroData.RealData;
            var baseData = GetCharacterBaseData();
            baseData.MoveSpeed.Redefine(realData.MoveSpeed.Value, 1.0f, 0);
        }

        public Player GetOwnerPlayer()
        {
            // Can return null when the manager has no such player. IsLeader, _EquipEidolonSkill,
            // _GetTowerPassiveSkill and ReloadSkill check for that.
            return PlayerManager.Instance.GetPlayer(ownerPlayerId);
        }


        public void ResetViewFieldRadius() //在时间领域没有上线的时候会选择离自己最近的目标，而这个方法会在时间领域上线的时候被调用
        {
            if (heroData == null) return;
            // The avatar, or any hero while the host player is fighting, gets the configured
            // radius; any other hero gets zero. For example, an assistant outside a fight cannot
            // see targets at all.
            if (IsAvatar() || PlayerManager.Instance.GetHostPlayer().IsFighting)
                GetCharacterData().ViewFieldRadius.Redefine(heroData.Conf.viewFieldRadius);
            else
                GetCharacterData().ViewFieldRadius.Redefine(0f);
        }


        /// <summary>
        /// IsAttackState的时候调用这个方法才有效。判断skill是否普通攻击
        /// </summary>
        /// <param name="skillID"></param>
        /// <returns></returns>
        public bool IsNormalAttack(int skillID)
        {
            // AttackSections is the array ReloadSkill stores, so this tests membership in the
            // attack skills created by the last reload. IndexOfEx gives a negative index when the
            // skill is absent.
            return GetCharacterData().AttackSections.IndexOfEx(skillID) >= 0;
        }


        protected override void OnTransformBegin()
        {
            // The skill getters switch between transform and normal slots on IsTransformating, so
            // the processor has to recreate whichever set is now current.
            ReloadSkill();
        }

        protected override void OnTransformEnd()
        {
            // Reloads again so the normal slots replace the transform set once the transformation
            // ends.
            ReloadSkill();
        }


        public float GetHurtRageGainedRate()
        {
            // The avatar gets the raw attribute. An assistant's rate is scaled, so a rate of 2
            // with a coefficient of 0.5 gives 1.
            if (IsAvatar())
            {
                return (float)GetAttributeValue(RealAttributeType.REAL_DAMAGED_RAGE_GAINED_RATE);
            }

            return (float)GetAttributeValue(RealAttributeType.REAL_DAMAGED_RAGE_GAINED_RATE)* AssistantRoleRageCofficient;

        }


        public void AddRage(float delta)
        {
            // Zero and negative deltas are ignored, so this method can never lower rage.
            if (delta <= 0)
                return;

            // Capped at MaxRage, so 90 plus 20 with a cap of 100 gives 100.
            _rage = Math.Min(_rage + delta, MaxRage);
        }

        public void MinusRage(float delta)
        {
            if (delta <= 0)
                return;

            // Floored at zero, so 10 minus 25 gives 0.
            _rage = Math.Max(0, _rage - delta);
        }

        public bool IsUltiSkillReady()
        {
            // Both full rage and an exceeded cooldown counter are required.
            return _rage >= MaxRage && _ultiSkillCoolTime.IsExceed();
        }

        public void UltiSkillCasted()
        {
            // After a cast, rage drops to the rage-retain attribute rather than to zero. The
            // cooldown counter is not touched here.
            SetRage((float)GetAttributeValue(RealAttributeType.REAL_RAGE_RETAIN));
        }

        public void SetRage(float v)
        {
            _rage = v;
        }


        /// <summary>
        /// Virtual, so a subclass can supply different player info. Gender, GenderSignal and
        /// ChangeSkin all read through it.
        /// </summary>
        protected virtual PlayerInfo _GetOwernPlayerInfo()
        {
            return PlayerInfoManager.Instance.GetPlayerInfo(ownerPlayerId);
        }

        public override HeroElement GetElementType()
        {
            // The config's element number is cast directly to the enum. Without data or config the
            // result is NONE.
            if (heroData != null && heroData.Conf != null)
            {
                return (HeroElement)heroData.Conf.hero_element;
            }

            return HeroElement.HERO_ELEMENT_NONE;
        }


        protected override void _RebuildCharacterData()
        {
            // Without hero data nothing is cleared or rebuilt, and the previous processors stay in
            // place.
            if (heroData == null) return;

            // Order matters: old processors cleared, skills rebuilt into the slots (extra skills
            // with skill data created there), skills recreated, then stats copied; ReloadSkill
            // reads the freshly equipped slots.
            ClearProcessor();

            _RebuildSkill();

            ReloadSkill();

            // Runs last, so the stats and the rage reset it applies come after every skill has
            // been created.
            _RebuildHeroData();
        }

        // 重建角色数据
        private void _RebuildHeroData()
        {
            var baseData = GetCharacterBaseData();
            var data = GetCharacterData();

            // Copies the level, attributes, hurt ratio, shields, name and display values from the
            // hero data and config. It then applies the dungeon-type adjustments and refreshes the
            // foot effect.
            baseData.Level = heroData.level;

            // 复制真实属性
            _CopyRealAttribute();

            baseData.HurtActualRatio = heroData.Conf.hurt_rate;

            // Both shields are defined from the config value, and so are their per-second recovery
            // rates.
            data.WeakShield.Redefine(0, heroData.Conf.weak_shield, heroData.Conf.weak_shield);
            data.WeakShieldRecoverPerSecond.Redefine(heroData.Conf.weak_shield_recover_per_second);
            data.StrongShield.Redefine(0, heroData.Conf.strong_shield, heroData.Conf.strong_shield);
            data.StrongShieldRecoverPerSecond.Redefine(heroData.Conf.strong_shield_recover_per_second);

            data.Name = heroData.Name;
            data.DamageNumShowHeight = heroData.Conf.damageNumShowHeight;
            data.ViewFieldDegree.Redefine(heroData.Conf.viewFieldDegree);
            // Depends on the avatar flag and on the host player's fighting state, so it is
            // re-evaluated on every rebuild.
            ResetViewFieldRadius();

            Hatred = heroData.Conf.hatred;

            // Runs after _CopyRealAttribute, so the zeroing and buffs applied there override the
            // copied values.
            _RebuildDungeonTypeRelatedData();

            ChangeFootGfx(GetFootGfx());
            Enable(CharacterViewFlag.FootGfx);
        }

        //这个方法必须放在_CreateSkill的前面(因为_CreateSkill使用了很多attrib)
        private void _CopyRealAttribute()
        {
            DataHeroRealData realData = heroData.RealData;
            // When real attributes are not used, move speed is first recomputed from the base data
            // and the town flag, so the copy below picks up that value.
            if (!heroData.UseRealAttribute)
            {
                realData.MoveSpeed.UpdateValue(heroData.BaseData, IsInTown);//使用新的updateValue方法
            }
            var baseData = GetCharacterBaseData();
            baseData.PhysicAttack.Redefine(realData.PhysicAttack.Value);
            baseData.PhysicDefence.Redefine(realData.PhysicDefence.Value);
            baseData.IgnoreDefence.Redefine(realData.IgnoreDefence.Value);
            // HP receives the real value in both of its last two arguments, the second truncated
            // to a long.
            baseData.Hp.Redefine(0, realData.Hp.Value, (long)realData.Hp.Value);
            baseData.HpRecover.Redefine(realData.HpRecover.Value);
            baseData.AlternateHpRecover.Redefine(realData.AlternateHpRecover.Value);
            baseData.PhysicPenetrationAbs.Redefine(realData.PhysicPenetrationAbs.Value);
            baseData.PhysicPenetrationRate.Redefine(realData.PhysicPenetrationRate.Value);
            baseData.PhysicProtectRate.Redefine(realData.PhysicProtectRate.Value);
            baseData.MagicPenetrationRate.Redefine(realData.MagicPenetrationRate.Value);
            baseData.MagicProtectRate.Redefine(realData.MagicProtectRate.Value);
            baseData.HolyAttackAbs.Redefine(realData.HolyAttackAbs.Value);
            baseData.HolyAttackAbsResistance.Redefine(realData.HolyAttackAbsResistance.Value);
            baseData.PhysicCritical.Redefine(realData.PhysicCritical.Value);
            baseData.PhysicCriticalResistance.Redefine(realData.PhysicCriticalResistance.Value);
            baseData.PhysicCriticalRate.Redefine(realData.PhysicCriticalRate.Value);
            baseData.PhysicCriticalResistanceRate.Redefine(realData.PhysicCriticalResistanceRate.Value);
            baseData.PhysicCriticalDamage.Redefine(realData.PhysicCriticalDamage.Value);
            baseData.PhysicCriticalResistanceDamage.Redefine(realData.PhysicCriticalResistanceDamage.Value);
            baseData.PhysicVampirism.Redefine(realData.PhysicVampirism.Value);
            baseData.PhysicAttacksReflect.Redefine(realData.PhysicAttacksReflect.Value);
            baseData.CureRecovery.Redefine(realData.CureRecovery.Value);
            baseData.AllRecovery.Redefine(realData.AllRecovery.Value);
            baseData.Miss.Redefine(realData.Miss.Value);
            baseData.MissRate.Redefine(realData.MissRate.Value);
            baseData.Hit.Redefine(realData.Hit.Value);
            baseData.HitRate.Redefine(realData.HitRate.Value);
            baseData.AttackAccelerate.Redefine(realData.AttackAccelerate.Value);
            baseData.CastAccelerate.Redefine(realData.CastAccelerate.Value);
            baseData.CdReduceRate.Redefine(realData.CdReduceRate.Value);
            baseData.RageGainedRate.Redefine(realData.RageGainedRate.Value);
            baseData.AlternateRageRecover.Redefine(realData.AlternateRageRecover.Value);
            baseData.DamageReduceRate.Redefine(realData.DamageReduceRate.Value);
            baseData.DamageAddRate.Redefine(realData.DamageAddRate.Value);
            baseData.PhysicDamageReduceRate.Redefine(realData.PhysicDamageReduceRate.Value);
            baseData.PhysicDamageAddRate.Redefine(realData.PhysicDamageAddRate.Value);
            baseData.FireDamageReduceRate.Redefine(realData.FireDamageReduceRate.Value);
            baseData.FireDamageAddRate.Redefine(realData.FireDamageAddRate.Value);
            baseData.IceDamageReduceRate.Redefine(realData.IceDamageReduceRate.Value);
            baseData.IceDamageAddRate.Redefine(realData.IceDamageAddRate.Value);
            baseData.NatureDamageReduceRate.Redefine(realData.NatureDamageReduceRate.Value);
            baseData.NatureDamageAddRate.Redefine(realData.NatureDamageAddRate.Value);
            baseData.DemonDamageReduceRate.Redefine(realData.DemonDamageReduceRate.Value);
            baseData.DemonDamageAddRate.Redefine(realData.DemonDamageAddRate.Value);
            baseData.MultiTimesDamageRate.Redefine(realData.MultiTimesDamageRate.Value);
            baseData.PvpDamageReduceRate.Redefine(realData.PvpDamageReduceRate.Value);
            baseData.PvpDamageAddRate.Redefine(realData.PvpDamageAddRate.Value);
            // These two rates take a leading 1 argument, unlike the other rate definitions.
            baseData.AttackRageGainedRate.Redefine(1, (float)realData.AttackRageGainedRate.Value);
            baseData.DamagedRageGainedRate.Redefine(1, (float)realData.DamagedRageGainedRate.Value);
            baseData.MoveSpeed.Redefine(realData.MoveSpeed.Value);
            baseData.InitRage.Redefine(realData.InitRage.Value);
            baseData.RageRecover.Redefine(realData.RageRecover.Value);
            baseData.AlternateRecoverRate.Redefine(realData.AlternateRecoverRate.Value);
            baseData.SkillDamageRate.Redefine(realData.SkillDamageRate.Value);
            baseData.TowerDamageAddRate.Redefine(realData.TowerDamageAddRate.Value);
            baseData.ArenaDamageAddRate.Redefine(realData.ArenaDamageAddRate.Value);
            baseData.EndlessDamageAddRate.Redefine(realData.EndlessDamageAddRate.Value);
            baseData.TowerDamageReduceRate.Redefine(realData.TowerDamageReduceRate.Value);
            baseData.ArenaDamageReduceRate.Redefine(realData.ArenaDamageReduceRate.Value);
            baseData.EndlessDamageReduceRate.Redefine(realData.EndlessDamageReduceRate.Value);
            baseData.TowerMoneyAddRate.Redefine(realData.TowerMoneyAddRate.Value);
            baseData.ArenaMoneyAddRate.Redefine(realData.ArenaMoneyAddRate.Value);
            baseData.EndlessMoneyAddRate.Redefine(realData.EndlessMoneyAddRate.Value);
            baseData.AttackProvideDefence.Redefine(realData.AttackProvideDefence.Value);
            baseData.AttackProvideHp.Redefine(realData.AttackProvideHp.Value);
            baseData.DefenceProvideAttack.Redefine(realData.DefenceProvideAttack.Value);
            baseData.HpProvideAttack.Redefine(realData.HpProvideAttack.Value);
            baseData.HpProvideDefence.Redefine(realData.HpProvideDefence.Value);
            baseData.MissCureRate.Redefine(realData.MissCureRate.Value);
            baseData.HurtDamageAddRate.Redefine(realData.HurtDamageAddRate.Value);
            baseData.HurtDamageReduceRate.Redefine(realData.HurtDamageReduceRate.Value);
            baseData.UltimateDamageRate.Redefine(realData.UltimateDamageRate.Value);
            baseData.NormalAttackDamageRate.Redefine(realData.NormalAttackDamageRate.Value);
            baseData.DropRageGainedRate.Redefine(realData.DropRageGainedRate.Value);
            baseData.RageRetain.Redefine(realData.RageRetain.Value);
            baseData.AttackResistance.Redefine(realData.AttackResistance.Value);
            baseData.LostHpEnemyDamageAddRate.Redefine(realData.LostHpEnemyDamageAddRate.Value);
            baseData.WorldBossDamageAddRate.Redefine(realData.WorldBossDamageAddRate.Value);
            baseData.WorldBossDamageReduceRate.Redefine(realData.WorldBossDamageReduceRate.Value);

            // Rage is reset to the initial-rage attribute on every rebuild, so any rage gained
            // before the rebuild is discarded.
            SetRage((float)realData.InitRage.Value);
        }


        //从头开始创建技能，并装备到技能槽里面
        private void _RebuildSkill()
        {
            // Equips slots in this fixed order: attack sections, active skills, ultimate, roll,
            // then passive and leader skills, then the eidolon skill. ReloadSkill later creates
            // skills from these slots.
            _skillList.EquipNormalAttackSkill(heroData.AttackSections);
            _skillList.EquipActiveSkill(heroData.ActiveSkills);
            _skillList.EquipUltiSkill(heroData.UltiSkill);
            _skillList.EquipRollSkill(heroData.RollSkill);
            _EquipPassiveOrLeaderSkill();
            _EquipEidolonSkill();
        }


        private void _EquipPassiveOrLeaderSkill()
        {
            // Builds the passive list in this order: tower passives (tower stages only), the
            // hero's own passives, then any extra skills that have no level-1 skill data. Extra
            // skills that do have such data are created at once instead of being slotted.
            List<int> passiveSkillIDList = new List<int>();
            List<int> leaderSkillIDList = new List<int>();

            if (StageManager.Instance.IsTower())
            {
                List<int> towerPassiveSkill = _GetTowerPassiveSkill();
                if (towerPassiveSkill != null && towerPassiveSkill.Count > 0)
                {
                    passiveSkillIDList.AddRange(towerPassiveSkill);
                }
            }

            passiveSkillIDList.AddRange(heroData.PassivSkills);
            List<int> extraSkillIds = _GetExtraSkill();
            for (int j = 0; j < extraSkillIds.Count; j++)
            {
                int skillId = extraSkillIds[j];
                SkillData skillData = SkillDataManager.Instance.GetSkillData(skillId, 1);//这边1是表示物品描述的那个技能Id 只能是1
                if (skillData != null)
                {
                    CreateSkill(skillId);
                    continue;
                }
                else
                {
                    passiveSkillIDList.Add(skillId);
                }
            }

            // The loop runs backwards so that RemoveAt does not shift entries not yet visited. The
            // leader list therefore comes out in reverse order: passives [A, L1, B, L2] become
            // passives [A, B] and leaders [L2, L1].
            for (int i = passiveSkillIDList.Count - 1; i >= 0; i--)
            {
                // Ids without a config stay in the passive list.
                ConfSkill skillConf = Config.Get<ConfSkill>(passiveSkillIDList[i], false);
                if (skillConf != null && skillConf.skill_type == SkillType.LeaderSkill)
                {
                    leaderSkillIDList.Add(passiveSkillIDList[i]);
                    passiveSkillIDList.RemoveAt(i);
                }
            }
            _skillList.EquipPassiveSkill(passiveSkillIDList.ToArray());
            _skillList.EquipLeaderSkills(leaderSkillIDList.ToArray());
        }

        private List<int> _GetExtraSkill()
        {
            // The hero data filters the active extra skills by the current play type.
            List<int> extraSkillIds = heroData.GetActiveExtraSkillIds(StageManager.Instance.GetPlayType());
            return extraSkillIds;
        }

        public int[] GetExtraLeaderSkill()
        {
            // Returns the leader skill slot array that _EquipPassiveOrLeaderSkill filled.
            return _skillList.GetLeaderSkills();
        }

        private void _EquipEidolonSkill()
        {
            Player player = GetOwnerPlayer();
            // With no owner or a non-positive eidolon id, _eidolonSkill keeps the value it already
            // had.
            if (player != null && player.EidolonID > 0)
            {
                _eidolonSkill = GetEidolonSkillID(player.EidolonID);
            }
        }


        /// <summary>
        /// 天梯而外添加的被动技能，这些被动技能由客户端负责随机，由服务器负责存储。
        /// </summary>
        private List<int> _GetTowerPassiveSkill()
        {
            // Returns null, after logging an error, when the hero has no owner. The caller treats
            // null as having no tower passives.
            if (GetOwnerPlayer() == null)
            {
                //hard code: 好习惯是，idl没有的数据，打印log，好让服务器加上
                LogMan.Error("Hero没有对应的Player，HeroID = {0}, PlayerID = {1}", ID, ownerPlayerId);
                return null;
            }

            DataPVPRun runData = Singleton<DataRun>.Instance.pvp;
            FightRoleInfo fightRoleInfo = null;//玩家的信息都存储在FightRoleInfo
            Global.Assert(runData.attackerFightRoleInfo != null);
            Global.Assert(runData.defenderFightRoleInfo != null);
            // The owner's PlayerID is matched against the PvP attacker first and then the
            // defender. Both infos are asserted to exist beforehand.
            if (GetOwnerPlayer().PlayerID == runData.attackerFightRoleInfo.playerId)
                fightRoleInfo = runData.attackerFightRoleInfo;
            else if (GetOwnerPlayer().PlayerID == runData.defenderFightRoleInfo.playerId)
                fightRoleInfo = runData.defenderFightRoleInfo;
            Global.Assert(fightRoleInfo != null && fightRoleInfo.dataHeros != null);

            for (int i = 0; i < fightRoleInfo.dataHeros.Count; i++)
            {
                // Data is compared by reference, so only the same DataHero object in the fight
                // info matches. Its index selects the passive list at the same position.
                if (Data == fightRoleInfo.dataHeros[i])
                {
                    // If the passive list is shorter than the hero list, a warning is logged and
                    // null is returned. For example, a hero at index 2 with only two passive lists
                    // gets nothing.
                    if (fightRoleInfo.passiveSkills.Count > i)
                    {
                        return fightRoleInfo.passiveSkills[i];
                    }
                    else
                    {
                        LogMan.Warning("Tower passive skill failed!!!{0} {1} {2}", i, fightRoleInfo.dataHeros.Count,
                            fightRoleInfo.dataHeros[i] == null);
                        return null;
                    }
                }
            }
            return null;
        }


        private void _RebuildDungeonTypeRelatedData()
        {
            bool isPVP = StageManager.Instance.IsPVP();
            UpdateViewColliderAndCollisionAgent();

            DungeonPlayType playType = StageManager.Instance.GetPlayType();
            // False when the manager instance is null. Otherwise it compares the owner object with
            // the host player.
            bool isHostPlayerHero = PlayerManager.Instance != null && GetOwnerPlayer() == PlayerManager.Instance.GetHostPlayer();
            // Attribute buffs are applied before the zeroing below, so a buff on a rate that is
            // then zeroed has no lasting effect.
            _ApplyPVPAttributeBuff(FightSettingMan.GetAttributeBuffs(playType, isHostPlayerHero));

            var data = GetCharacterData();
            var baseData = GetCharacterBaseData();

            data.BeatBackFactor = FightSettingMan.GetBeatBackFactor(playType, data.BeatBackFactor);
            bool usePVPDamageFactor = FightSettingMan.GetEnablePVPDamageFactor(playType);
            // PvP add and reduce rates survive only when the fight settings enable them for this
            // play type.
            if (!usePVPDamageFactor)
            {
                baseData.PvpDamageAddRate.Redefine(0, 1);
                baseData.PvpDamageReduceRate.Redefine(0, 1);
            }


            // Each dungeon-specific pair is kept only in its own play type. For example, in Arena
            // the arena rates stay, and the tower, endless, faction boss and world boss rates are
            // zeroed.
            if (playType != DungeonPlayType.Arena)
            {
                // 非竞技场副本置零
                baseData.ArenaDamageAddRate.Redefine(0, 1);
                baseData.ArenaDamageReduceRate.Redefine(0, 1);
            }

            if (playType != DungeonPlayType.Tower)
            {
                // 非天梯副本置零
                baseData.TowerDamageAddRate.Redefine(0, 1);
                baseData.TowerDamageReduceRate.Redefine(0, 1);
            }

            if (playType != DungeonPlayType.HeroTrial)
            {
                // 非英雄试炼副本置零
                baseData.EndlessDamageAddRate.Redefine(0, 1);
                baseData.EndlessDamageReduceRate.Redefine(0, 1);
            }

            if (playType != DungeonPlayType.FactionBattle)
            {
                // 非公会战副本置零
                baseData.FactionBossDamageAddRate.Redefine(0, 1);
                baseData.FactionBossDamageReduceRate.Redefine(0, 1);
            }

            if (!DungeonPlayTypeUtility.IsWorldBossBattle(playType))
            {
                // 非世界boss副本置零
                baseData.WorldBossDamageAddRate.Redefine(0, 1);
                baseData.WorldBossDamageReduceRate.Redefine(0, 1);
            }
        }


        private void _ApplyPVPAttributeBuff(ConfRealFightAttributeBuff[] conf)
        {
            // A null array is ignored.
            if (conf == null) return;
            for (int i = 0; i < conf.Length; i++)
            {
                ConfRealFightAttributeBuff attributeBuff = conf[i];
                AttributeVariable attributeVariable = GetAttributeVariable(attributeBuff.type);
                if (attributeVariable != null)
                {
                    // A relative buff scales by one plus the value, so 0.2 on 1000 gives 1200. An
                    // absolute buff adds the value, so 50 on 1000 gives 1050.
                    if (conf[i].isRelative)
                        attributeVariable.Redefine((double)(attributeVariable.Value64 * (1.0f + attributeBuff.value)));
                    else
                        attributeVariable.Redefine(attributeVariable.Value64 + attributeBuff.value);
                }
                else
                {
                    // Among types with no attribute variable, only REAL_HP is handled: it rescales
                    // the HP maximum, so 5000 with a relative 0.1 gives 5500. Every other such
                    // type is ignored.
                    switch (attributeBuff.type)
                    {
                        case RealAttributeType.REAL_HP:
                            var hp = GetCharacterBaseData().Hp;
                            var hpMax = hp.Max;
                            if (conf[i].isRelative)
                                hpMax *= (1.0f + conf[i].value);
                            else
                                hpMax += conf[i].value;
                            hp.Redefine(0, hpMax, (long)hpMax);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        public static int GetEidolonSkillID(int id)
        {
            // A non-positive id returns 0, and so does a set that is missing or has no skills.
            // Otherwise the first configured skill is returned.
            if (id > 0)
            {
                var skillSetConf = Config.Get<ConfEidolonSkillSet>(id, true);
                if (skillSetConf != null && skillSetConf.skills != null && skillSetConf.skills.Length > 0)
                {
                    return skillSetConf.skills[0].skill_id;//现在阵灵先默认是配置的第一个技能，所以在Reload的时候并没有使用技能Id
                }
            }

            return 0;
        }
        public override int GetActorType()
        {
            // Returns 1 for heroes owned by the host player and 2 for all others, including when
            // there is no host player info.
            HostPlayerInfo hpInfo = PlayerInfoManager.Instance.GetHostPlayerInfo();
            if (hpInfo != null && hpInfo.playerId == ownerPlayerId)
            {
                return 1;
            }

            return 2;
        }

        public override void ReloadSkill()
        {
            // The current arrays, which may be transform or changed skills, are read once. The
            // attack section and attack timer are then reset, and AttackSections is replaced,
            // which is the array IsNormalAttack reads.
            int[] attackSkills = GetNormalAttackSkills();
            int[] activeSkills = GetActiveSkills();
            int[] passiveSkills = GetPassiveSkillsInSkillList();

            AttackSection = 0;
            ResetAttackTimer();
            GetCharacterData().AttackSections = attackSkills;

            for (int i = 0; i < attackSkills.Length; i = i + 1)
            {
                CreateSkill(attackSkills[i]);
            }

            for (int i = 0; i < activeSkills.Length; i = i + 1)
            {
                // Each level is looked up from the normal active slot at the same index. During a
                // transformation, a transform skill therefore takes the level of the normal skill
                // in its position.
                int skillLevel = GetSkillLevelBySkillId(_skillList.GetActiveSkills().GetItemEx(i));
                CreateSkill(activeSkills[i], skillLevel);
            }

            for (int i = 0; i < passiveSkills.Length; i = i + 1)
            {
                // Passive levels come from the normal passive slot at the same index in the same
                // way.
                int skillLevel = GetSkillLevelBySkillId(_skillList.GetPassiveSkills().GetItemEx(i));
                CreatePassiveSkill(passiveSkills[i], skillLevel);
            }

            // The roll, ultimate, eidolon and switch-on-battle skills are created after the slot
            // arrays. Only the ultimate gets a level lookup.
            CreateSkill(GetRollSkill());
            int ultiSkillLevel = GetSkillLevelBySkillId(_skillList.GetUltiSkill());
            CreateSkill(GetUltiSkill(), ultiSkillLevel);
            CreateSkill(_eidolonSkill);
            CreateSkill(Config.fight.assistantHero.switchOnBattleSkill);

            Player owner = GetOwnerPlayer();
            if (owner != null)
            {
                // Destiny passives are added only when the owner reports this hero's destiny as
                // active.
                if (owner.IsHeroDestinyActive(this))
                {
                    ReloadDestinyPassiveSkill();
                }
            }
        }

        // 将所有技能的初始cd设置为 startCoolTime
        public void SetAllSkillStartCoolTime()
        {
            // Walks every skill in the processor, so skills created outside the slots are included
            // too.
            var skills = GetSkillProcessor().GetSkillEnumerator();
            while (skills.MoveNext())
            {
                skills.Current.Value.SetStartCoolTime();
            }
        }

        //获得技能栏中当前英雄的技能的等级
        public int GetSkillLevel(int index)
        {
            // Returns level 1 when no data is attached.
            if (Data != null)
            {
                return Data.GetSkillLevelByIndex(index);
            }
            return 1;
        }

        //根据SkillId来获得英雄对应SkillId的等级
        public int GetSkillLevelBySkillId(int skillId)
        {
            // Returns level 1 when no data is attached.
            if (Data != null)
            {
                return Data.GetSkillLevelById(skillId);
            }
            return 1;
        }


        public override int[] GetActiveSkills()
        {
            // Transformation takes priority over changed skills. A null transform or changed array
            // falls back to the normal active slots.
            if (IsTransformating()) return _skillList.GetTransActiveSkills() ?? _skillList.GetActiveSkills();
            else if (isChangingSkills) return _skillList.GetChangedSkills() ?? _skillList.GetActiveSkills();
            return _skillList.GetActiveSkills();
        }

        public int GetActiveSkill(int index)
        {
            // GetItemEx reads from whichever array is current.
            return GetActiveSkills().GetItemEx(index);
        }

        public int GetActiveSkill(ActiveSkillIndex index)
        {
            return GetActiveSkill((int)index);
        }

        public int[] GetNormalAttackSkills()
        {
            // Follows the same priority and fallbacks as GetActiveSkills.
            if (IsTransformating()) return _skillList.GetTransAttackSkills() ?? _skillList.GetNormalAttackSkills();//added for [#18182] 变身防御(还是没有动画,下去再查。不是动作组的问题，事件没有发。动画设置了普通攻击是0,由于fsm没有关系，所以变身的时候会获取客户端上次的动作组Id , stateUpdate的时候以为是攻击，就攻击了 修改为getTransAttackSkills()（其实和getTransActiveSkills()是一样的）
            else if (isChangingSkills) return _skillList.GetChangedAttackSkills() ?? _skillList.GetNormalAttackSkills();
            return _skillList.GetNormalAttackSkills();
        }

        public override ConfSkillAI[] GetActiveSkillAIConfs()
        {
            // Only transformation is considered here. Changed skills never alter the AI configs.
            if (IsTransformating()) return _skillList.GetTransActiveSkillAIConfs() ?? _skillList.GetActiveSkillAIConfs();
            return _skillList.GetActiveSkillAIConfs();
        }

        public int GetUltiSkill()
        {
            // A transform ultimate of 0 means there is none, so the normal ultimate is used
            // instead.
            if (IsTransformating()) return _skillList.GetTransUltiSkill() == 0 ? _skillList.GetUltiSkill() : _skillList.GetTransUltiSkill();
            return _skillList.GetUltiSkill();
        }

        public int GetRollSkill()
        {
            // A transform roll skill of 0 means there is none, so the normal roll skill is used
            // instead.
            if (IsTransformating()) return _skillList.GetTransRollSkill() == 0 ? _skillList.GetRollSkill() : _skillList.GetTransRollSkill();
            return _skillList.GetRollSkill();
        }

        public int GetEidolonSkill()
        {
            return _eidolonSkill;
        }

        public int GetPassiveSkillInSkillList(int index)
        {
            return GetPassiveSkillsInSkillList().GetItemEx(index);
        }

        //名字取的不太好，既然Get了，往往大家会认为返回的是处于激活状态的正要加载的技能。之所以有这样一个方法，是因为非Hero的Character第一次加载技能的时候取的GetPassiveSkills方法没有得到重写，返回了空值。
        //而Hero因为change需要加载技能，所以需要这样一个方法特殊处理一下。应该需要一个Global的接口去重新ReloadSkill
        public int[] GetPassiveSkillsInSkillList()
        {
            // Follows the same priority as GetActiveSkills: transform, then changed, then normal.
            if (IsTransformating()) return _skillList.GetTransPassiveSkills() ?? _skillList.GetPassiveSkills();
            else if (isChangingSkills) return _skillList.GetChangedPassiveSkills() ?? _skillList.GetPassiveSkills();
            return _skillList.GetPassiveSkills();
        }

        public override void ClearTransSkills()
        {
            // Processor entries are cleared while the slot ids are still readable, and the slots
            // are emptied only afterwards. The roll and ultimate skills are cleared only when
            // non-zero.
            if (_skillList.GetTransRollSkill() != 0)
            {
                ClearSkills(_skillList.GetTransRollSkill());
            }
            if (_skillList.GetTransUltiSkill() != 0)
            {
                ClearSkills(_skillList.GetTransUltiSkill());
            }
            ClearSkills(_skillList.GetTransActiveSkills());
            ClearSkills(_skillList.GetTransAttackSkills());
            ClearPassiveSkills(_skillList.GetTransPassiveSkills());

            _skillList.ClearTransSkills();
        }

        public override void EquipTransSkills(int[] attackSkills, int[] skills, int[] passiveSkills, int switchSkill, int rollSkill)
        {
            // The previous transform set is cleared first, so moving from one transformation to
            // another leaves no stale skills. Note the different argument order in the slot list
            // call.
            ClearTransSkills();
            _skillList.EquipTransSkills(switchSkill, rollSkill, attackSkills, skills, passiveSkills);
        }

        public override void ClearChangedSkills()
        {
            // Skills are cleared only while the flag is set, but the flag is always reset
            // afterwards.
            if (isChangingSkills)
            {
                ClearSkills(_skillList.GetChangedAttackSkills());
                ClearSkills(_skillList.GetChangedSkills());
                ClearPassiveSkills(_skillList.GetChangedPassiveSkills());
                _skillList.ClearChangedAllSkills();
            }
            isChangingSkills = false;
        }

        public override void EquipChangedSkills(int[] attackSkills, int[] skills, int[] passiveSkills)
        {
            // The base class handles its own part first, then the slot list records the arrays
            // that the getters return while the hero's skills are changed.
            base.EquipChangedSkills(attackSkills, skills, passiveSkills);
            _skillList.EquipChangedAllSkills(attackSkills, skills, passiveSkills);
        }

        public void ReloadDestinyPassiveSkill()
        {
            // Returns when there is no data, no config or no destiny list.
            if (!(Data != null && Data.Conf != null) || Data.Conf.destiny_passive_skills == null)
                return;

            for (int i = 0; i < Data.Conf.destiny_passive_skills.Length; i++)
            {
                int skillId = Data.Conf.destiny_passive_skills[i];
                // Only missing passives are created, so repeated reloads do not duplicate them.
                if (!GetSkillProcessor().HasPassiveSkill(skillId))
                {
                    GetSkillProcessor().CreatePassiveSkill(skillId);
                }
            }

        }

        public override void ShowExtraSkills()
        {
            if (heroData != null)
                heroData.ShowExtraSkills();
        }

        // bev
        private HeroBehavior _behavior;
        /// <summary>
        /// MoveToAndRotate and ClearInput call through this without a null check, so SetBehavior
        /// must have been given a behavior first.
        /// </summary>
        public HeroBehavior Behavior { get { return _behavior; } }

        public void MoveToAndRotate(int stageId, FFVector3 pos, FFVector3 rot)
        {
            // A stage id of 0 means the current stage.
            if (stageId == 0)
            {
                stageId = StageManager.Instance.CurrentStageID;
            }
            Behavior.MoveToAndRotate(stageId, pos, rot);
        }

        public void ClearInput()
        {
            Behavior.ClearInput();
        }

        public void SetBehavior(HeroBehavior bev)
        {
            _behavior = bev;
            // Null detaches the behavior, and OnAITick then skips it.
            if (_behavior != null)
            {
                _behavior.SetHost(this);
            }
        }


        /// <summary>
        /// Interval counter for HP regeneration in battle, created in the constructor.
        /// </summary>
        private Counter _onBattleHPRecoverTimer;//脱战后停留一段时间
        /// <summary>
        /// Stage time of the last off-battle HP regeneration. GoOffBattle sets it and
        /// _OffBattleEffect advances it.
        /// </summary>
        private float _lastOffBattleHPRecoverTimer = 0f;//脱战后停留一段时间

        public override bool Damage(DamageInfo damageInfo)
        {
            // An assistant's damage is scaled by the injured coefficient and truncated to an int
            // before the base class applies it.
            if (!IsAvatar())
            {
                damageInfo.Damage = (int)(damageInfo.Damage * AssistantRoleInjuredCofficient);
            }
            bool result = base.Damage(damageInfo);
            // Rage is gained only when the damage did not come from a buff, the base reported
            // success, and the remaining damage is positive. Damage of 500 against 10000 max HP is
            // 0.05; with a hurt rate of 100 and a gained rate of 1, that adds 5 rage.
            if (damageInfo.FromType != SkillBaseType.Buff && result == true && damageInfo.Damage > 0)//Buff不能增加怒气(燃烧，中毒都不行)
            {
                float percent = (float)(damageInfo.Damage / GetHPMax());
                AddRage(percent * GetHurtRageGainedRate() * GetCharacterBaseData().RageGainedRate.Value32);
            }

            return result;
        }

        //创建队伍中的非Avatar角色的时候，使用这个方法获取角色的坐标。
        public FFVector3 GetPositionInTeam(bool random)
        {
            // The avatar simply stays where it is. Any other hero is placed relative to the
            // owner's current leader.
            if (IsAvatar())
                return Position;

            Hero avatar = GetOwnerPlayer().CurrentLeader;
            FFVector3 offset = FFVector3.zero;
            if (!random)
            {
                // Without randomness, the leader's forward vector is rotated by the middle angle
                // and scaled by the middle distance.
                offset = (FFRotation1.FromDegree(TeamPosData.GetMiddleAngel()) * avatar.Forward).ToVector3() * TeamPosData.GetMiddleDistance();
            }
            else
            {//距离上保证是，优先找满足角度的更近距离的点，找不到的话才改变一点角度继续找。
                // Adding the leader's yaw and 360 before the modulo keeps the sum positive: -30
                // plus a yaw of 10 gives 340.
                float angle = (TeamPosData.GetRandomAngel() + avatar.EulerAngles.y + 360f) % 360f;
                float distance = TeamPosData.GetRandomDistance();
                FFVector3 position = FFVector3.zero;
                bool available = CharacterPositionMan.Instance.GetAvailablePosition(angle * Global.DegreeToRadian, this, avatar, distance, ref position);
                float deltaDistance = distance;
                for (int i = 0; !available && i < 5; i++)
                {
                    // Each retry moves the distance 0.5 toward zero and keeps its sign. From 1.2
                    // it tries 1.2, 0.7 and 0.2, then stops because -0.3 flips the sign.
                    deltaDistance -= deltaDistance / Math.Abs(deltaDistance) * 0.5f;
                    if (deltaDistance * distance < 0)
                    {
                        break;
                    }
                    available = CharacterPositionMan.Instance.GetAvailablePosition(angle * Global.DegreeToRadian, this, avatar, deltaDistance, ref position);
                }
                // If no candidate was available, the direction at the original random distance is
                // used.
                if (available) offset = position - avatar.Position;
                else offset = _GetOffset(distance, angle * Global.DegreeToRadian);
            }

            // The result is always passed through the stage's reachable-position check from the
            // leader, using this hero's radius and skin width.
            FFVector3 fixedPosition = StageManager.GetReachablePosition(avatar.Position, offset, Radius, SkinWidth);
            return fixedPosition;
        }

        private FFVector3 _GetOffset(float distance, float radian)
        {

            FFVector3 direction = CharacterPositionMan.Instance.GetDirection(radian);
            return direction * distance;
        }

        protected override void OnAITick(float deltaTime)
        {
            // The AI ticks only with a behavior attached, while awake and while in battle.
            if (_behavior != null && !_sleep && !IsOffBattle())
                _behavior.Tick(deltaTime);
        }


        protected override void OnTick(float deltaTime)
        {
            if (!_sleep)
            {
                // Sleeping right after the death event makes the event fire once per death rather
                // than on every tick.
                if (IsDead())
                {
                    Singleton<StageEventManager>.Instance.FireEvent(new HeroDeadEvent(ID), StageEventManager.Usage.Immediate);

                    _sleep = true;
                }
                else
                {
                    // Advanced by the stage's own delta rather than the deltaTime passed in.
                    UltiSkillCoolTime.Increase(StageManager.Instance.deltaTime);

                    if (IsOffBattle())
                    {
                        _OffBattleEffect(deltaTime);
                    }
                    else
                    {
                        _OnBattleEffect(deltaTime);
                    }
                }
            }
            else
            {
                // The hero wakes only when it is neither dead nor disappeared. The base tick runs
                // whether or not it is asleep.
                if (!IsDead() && !IsDisapper())
                    _sleep = false;
            }

            base.OnTick(deltaTime);
        }

        //变为助战英雄
        public void ChangeToAssistant()
        {
            // Outside PvP, the attack chain is restarted and the view radius re-evaluated. An
            // assistant then gets zero radius unless the host player is fighting. The foot effect
            // is hidden at zero HP.
            _isAvatar = false;
            Enable(CharacterViewFlag.MinorCharacterVolume);
            if (!StageManager.Instance.IsPVP())
            {
                AttackSection = 0;
                ExceedAttackTimer();
                ResetViewFieldRadius();
            }

            if (!HPIsZero())
                ChangeFootGfx(GetFootGfx());
            else
                Disable(CharacterViewFlag.FootGfx);
        }

        //变为出场英雄
        public void ChangeToAvatar()
        {
            _isAvatar = true;
            ChangeFootGfx(GetFootGfx());
            if (!StageManager.Instance.IsPVP())
            {
                AttackSection = 0;
                ExceedAttackTimer();
                ResetViewFieldRadius();
                HostPlayer currentYouPlayer = PlayerManager.Instance.GetHostPlayer();
                // With no host player the hero is treated as belonging to the host player, so the
                // minor volume is disabled.
                bool isYouPlayerHero = currentYouPlayer == null || currentYouPlayer.PlayerID == ownerPlayerId;

                if (!isYouPlayerHero)
                {
                    Enable(CharacterViewFlag.MinorCharacterVolume);
                }
                else
                {
                    Disable(CharacterViewFlag.MinorCharacterVolume);
                }
            }
            else
            {
                // In PvP the minor volume is always disabled and the attack state is left alone.
                Disable(CharacterViewFlag.MinorCharacterVolume);
            }
        }

        public override void GoOffBattle(bool disappear = true)
        {
            base.GoOffBattle(disappear);
            // Records the stage time as the starting point for off-battle HP regeneration.
            _lastOffBattleHPRecoverTimer = StageManager.Instance.time;
        }

        public override void ResetHitLayer()
        {
            HitLayer = LayerConstants.HeroLayer;
        }


        public bool IsLeader()
        {
            Player player = GetOwnerPlayer();
            // False when the hero has no owner.
            if (player != null)
                return player.CurrentLeader == this;
            return false;
        }

        public override string GetIconSpriteName()
        {
            // Returns an empty string when there is no data or no icon. Conf must exist whenever
            // Data does.
            if (Data == null || Data.Conf.MainIcon == null)
                return string.Empty;
            return Data.Conf.MainIcon;
        }

        /// <summary>
        /// 获取行为类型
        /// </summary>
        /// <returns></returns>
        public override bool IsHero()
        {
            return true;
        }



        /// <summary>
        /// 是否是参战或助战的单位（也可能是死亡但未撤出战斗单位）
        /// </summary>
        /// <returns></returns>
        public override bool IsAvatar()
        {
            return _isAvatar;
        }

        /// <summary>
        /// 是否是玩家操作的Hero
        /// </summary>
        /// <returns></returns>
        public override bool IsHostPlayerHero()
        {
            // True only when the owner is a HostPlayer, which also means false when there is no
            // owner.
            return GetOwnerPlayer() is HostPlayer;
        }

        public override bool IsAITicking()
        {
            // False when the hero has no stage unit.
            return stageUnit != null && stageUnit.IsAITicking();
        }

        private void _OffBattleEffect(float deltaTime)
        {
            if (HPIsZero()) return;

            // The alternate recover rate is applied as one plus the attribute. It boosts both rage
            // and HP regeneration out of battle.
            float offBattleHpRecoverRate = 1 + GetCharacterBaseData().AlternateRecoverRate.Value32;

            AddRage(deltaTime * GetCharacterBaseData().AlternateRageRecover.Value32 * offBattleHpRecoverRate * GetCharacterBaseData().RageGainedRate.Value32);

            // If the stored time is ahead of the stage time, it is moved to one second before now,
            // so regeneration resumes on the next check.
            if (_lastOffBattleHPRecoverTimer > StageManager.Instance.time)
                _lastOffBattleHPRecoverTimer = StageManager.Instance.time - 1;
            // HP is granted only after more than a second has passed, scaled by the elapsed time.
            // For example, 10000 max HP with a recover attribute of 0.01, a rate factor of 1 and
            // 1.5 s elapsed gives 150 HP.
            if (StageManager.Instance.time - _lastOffBattleHPRecoverTimer > 1)
            {
                long recover = (long)(GetHPMax() * GetCharacterBaseData().AlternateHpRecover.Value64 * offBattleHpRecoverRate * (StageManager.Instance.time - _lastOffBattleHPRecoverTimer));
                ChangeHealthPointValue(recover);
                _lastOffBattleHPRecoverTimer = StageManager.Instance.time;
            }
        }

        private void _OnBattleEffect(float deltaTime)
        {
            if (HPIsZero()) return;
            // In battle, rage grows by the rage-recover attribute per second, scaled by the gained
            // rate.
            AddRage(deltaTime * GetCharacterBaseData().RageRecover.Value32 * GetCharacterBaseData().RageGainedRate.Value32);
            if (GetCurrentHP() < GetHPMax())
            {
                // Each time the interval elapses, the hero gains the HP-recover attribute times
                // the all-recovery attribute times max HP. For example, 0.02 × 1 × 10000 gives 200
                // HP.
                if (_onBattleHPRecoverTimer.Increase(deltaTime))
                {
                    long recover = (long)(GetCharacterBaseData().HpRecover.Value64 * GetCharacterBaseData().AllRecovery.Value64 * GetHPMax());
                    ChangeHealthPointValue(recover);
                    _onBattleHPRecoverTimer.Reset();
                }
            }
            else
            {
                // At full HP the counter is kept reset, so a full interval must pass after HP
                // drops before the first heal.
                _onBattleHPRecoverTimer.Reset();
            }
        }

        public override GfxEffectType GetFootGfx()
        {
            // Only the host player's heroes show a foot effect: the avatar one for the avatar and
            // the minor one otherwise.
            if (GetOwnerPlayer() is HostPlayer) return IsAvatar() ? GfxEffectType.AvatarHero : GfxEffectType.MinorHero;
            return GfxEffectType.None;
        }

        public void SetIsMainHero(bool isMainHero)
        {
            _isMainHero = isMainHero;
        }

        protected override void GetColliedCharacters(TempList<Character> list)
        {
            // Overlapping heroes are appended to the same list after the collided characters.
            Singleton<CharacterCollisionMan>.Instance.GetCollidedCharacters(this, list);
            Singleton<CharacterCollisionMan>.Instance.GetOverlappedHeros(this, list);
        }

        public void ChangeSkin()
        {
            // The skin is recomputed from the owner's info and the hero data, the view is rebuilt
            // with it, and listeners are notified immediately.
            PlayerInfo info = _GetOwernPlayerInfo();
            baseSkin = CharacterSkinManager.Instance.SetSkinForScene(info, heroData);
            ChangeView();
            Singleton<StageEventManager>.Instance.FireEvent(CharacterSkinChangedEvent.Create(ID), StageEventManager.Usage.Immediate);
        }

        public override Unique.ResourceGameObjectTag ResourceTag
        {
            get
            {
                // Host player heroes get the host tag, and all others get the plain player tag.
                if (IsHostPlayerHero())
                {
                    return ResourceGameObjectTag.HostPlayer;
                }

                return ResourceGameObjectTag.Player;
            }
        }

        public static bool AssistantRollWithAvatar = true;
    }
}
