/*
 * Runs one buff on one receiver over its lifetime. The constructor sets the duration: hero and
 * boss reductions apply first, then the receiver's BUFF_DURATION status value if a related buff
 * lists this buff. Start applies the configured effects (attributes, resistances, control flags,
 * statuses, the status gauge) and, for interval buffs, runs the first tick at once. Tick advances
 * the timer and runs the periodic effects (damage, heal, rage, area damage, electrification,
 * shield, fear tracking, gauge growth) for each whole interval that elapses. TriggerDamage feeds
 * received damage in between ticks, and Stop undoes Start's effects and, on timeout, applies the
 * disappear effects.
 */
using System;
using System.Collections.Generic;
using Client;
using Client.Character;
using Unique;


/// <summary>
///     Buff类
/// </summary>
namespace CALTAVIA.Fight {
    /// <summary>
    /// Expected call order is construct, then Start, then Tick each frame, then Stop. SuckDamage,
    /// TriggerDamage, ExtendTime and ChangeTime may be called while the buff is running.
    /// </summary>
    public class Buff {
        /// <summary>
        /// Starts infinite and is redefined to the scaled duration in the constructor. Exceed ends
        /// the buff early, which happens when the absorb capacity is used up, when the gauge
        /// reaches a clearing edge, or in Stop.
        /// </summary>
        private readonly Counter             effectiveTimer = new Counter(float.PositiveInfinity);
        /// <summary>
        /// Scratch list reused by the area damage, spread and disappear passes. It is cleared
        /// before and after each use so no receivers carry over from one pass to the next.
        /// </summary>
        private readonly List<ISkillReceiver> _targetList   = new List<ISkillReceiver>();
        /// <summary>
        /// Damage events received through TriggerDamage since the last interval tick. TickInterval
        /// clears the list after each tick, so ElectrificationInterval only sums one interval's
        /// events.
        /// </summary>
        private readonly List<DamageInfo>    damageEvents   = new List<DamageInfo>();

        /// <summary>
        /// Shield added on each tick. PreProcessInterval sets it, and it stays zero (no shield)
        /// unless data.ShieldDamageValue is positive.
        /// </summary>
        private float          shieldDamageValue;
        /// <summary>
        /// Heal multiplier computed once in PreProcessInterval when heal_value &gt; 0. HealInterval
        /// multiplies every heal by it, so a zero factor means no healing.
        /// </summary>
        private double         healFactor;
        protected BuffData     data;
        protected ISkillCaster caster;
        protected ISkill       skill;
        protected Character    owner;
        /// <summary>
        /// Base value passed to the constructor, which is either computed buff damage or a base
        /// value. It scales the attribute changes, the absorb cap, SkillDamage-type damage, heal
        /// and rage, and the disappear and voldo damage. ExtendDamage can raise it later.
        /// </summary>
        protected double       baseDamage;
        /// <summary>
        /// Duration after the hero, boss and BUFF_DURATION scaling. It is read only while the
        /// constructor sets up the timer.
        /// </summary>
        private   float        totalTime;
        /// <summary>
        /// Time accumulated toward the next interval tick. Start resets it, and each tick subtracts
        /// one interval so the leftover carries into the next frame.
        /// </summary>
        float intervalCounter;

        /// <summary>
        /// Damage template built in the constructor. DamageInterval refreshes its Damage before
        /// each use, and the area, disappear and voldo paths take it as a starting point and then
        /// change the caster, receiver or amount.
        /// </summary>
        private DamageInfo damageInfo;

        /// <summary>
        /// Main effect started in Start. ExtendTime and ChangeTime keep its lifetime in step with
        /// the timer, and Stop destroys it.
        /// </summary>
        private IGFX gfx;
        /// <summary>
        /// Indicator shown while the owner is frozen, dizzy, confused or stunned. _TickEffective
        /// creates and removes it, and Stop destroys it.
        /// </summary>
        private IGFX controlGfx;
        /// <summary>
        /// Set only when Start actually applied a control flag because the owner lacked the
        /// matching resistance. Stop clears the flag only in that case, so it never clears a
        /// control flag this buff did not set.
        /// </summary>
        private bool addControl;

        //BUFF计量
        private long suckDamage;

        /// <summary>
        /// Sum of the Damage values of every event passed to TriggerDamage over the buff's life. It
        /// is never reset after the constructor, and the timeout voldo damage in Stop reads it.
        /// </summary>
        private long totalHurt;

        /// <summary>
        /// Current gauge value, which AddBuffStatusValue keeps between 0 and buffStatusMaxValue. It
        /// is initialized in Start only when there is an owner.
        /// </summary>
        private float buffStatusValue;

        /// <summary>
        /// Gauge ceiling set in Start. It stays 0 when the buff has no buff status or no owner.
        /// </summary>
        private float buffStatusMaxValue;

        /// <summary>
        ///     构造函数。
        /// </summary>
        public Buff(BuffData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, float totalTime, double baseDamage) {
            this.data       = data;
            this.skill      = skill;
            this.caster     = caster;
            // Stays null when the receiver is not a Character. The owner != null checks throughout
            // then skip every character-side effect.
            owner           = receiver as Character;
            this.baseDamage = baseDamage;
            CasterID        = caster.GetID();
            ReceiverID      = receiver.GetID();
            this.totalTime  = totalTime;
            // init totaltime
            if (totalTime > 0 && owner is Hero) {
                this.totalTime *= data.conf.total_time_reduction_for_hero;
            }
            else if (totalTime > 0 && owner is NPC) {
                if (((NPC) owner).IsBoss()) {
                    this.totalTime *= data.conf.total_time_reduction_for_boss;
                }
            }
            // Scales by 1 + the owner's BUFF_DURATION status value when NeedToChangeDuration
            // matches this buff. Example: 5 s with a status value of 0.2 becomes 6 s.
            if (NeedToChangeDuration()) {
                this.totalTime *= 1 + owner.GetStatusValue(StatusValueType.BUFF_DURATION);
            }

            // The timer's total is set only after every scaling step, so TotalTime reports the
            // final duration.
            effectiveTimer.Redefine(this.totalTime);

            // Damage starts as the truncated baseDamage. Buffs without a skill use level 1, skill
            // ID 0 and posture 0.
            damageInfo = new DamageInfo {
                CasterID       = CasterID,
                ReceiverID     = ReceiverID,
                DamageType     = data.DamageType,
                DamageAttribute = data.DamageAttribute,
                Damage         = (int) baseDamage,
                Critical       = false,
                Block          = false,
                SkillLevel     = skill != null ? skill.Data.GetLevel() : 1,
                FromType       = SkillBaseType.Buff,
                SkillID        = skill != null ? skill.ID : 0,
                DeathPosture   = (DeathPosture) (skill != null ? (int) skill.Data.DeathPosture : 0),
                IsShow         = true
            };

            // totalHurt starts from zero for each new buff and only grows from here through
            // TriggerDamage.
            totalHurt = 0;
        }

        /// <summary>
        /// Derives the base value from the effect data. When damage_ratio &gt; 0 it uses
        /// SkillUtil.CalculateBuffDamage, which takes caster, receiver, skill and effect; otherwise
        /// it uses SkillUtil.CalculateBuffBaseValue with caster, skill and effect, then calls the
        /// main constructor.
        /// </summary>
        public Buff(BuffData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, float totalTime, BuffEffectData effect) : this(data, skill, caster, receiver, totalTime, data.conf.damage_ratio > 0f ? SkillUtil.CalculateBuffDamage(caster, receiver, skill, effect) : SkillUtil.CalculateBuffBaseValue(caster, skill, effect)) { }

        /// <summary>
        ///     属性，返回ID。
        /// </summary>
        public int ID {
            get { return data.ID; }
        }

        /// <summary>
        ///     属性，返回名称。
        /// </summary>
        public string Name {
            get { return data.GetName(); }
        }

        /// <summary>
        ///     属性，返回type。
        /// </summary>
        public int BuffType {
            get { return data.BuffType; }
        }

        public BuffData BuffData {
            get { return data; }
        }

        public bool IsEffecting {
            // True until the timer passes its total, and Tick does nothing once it turns false.
            // Exceed makes it false at once.
            get { return effectiveTimer.IsNotExceed(); }
        }

        public float CurrentTime {
            get { return effectiveTimer.Current; }
        }

        public float RemainTime {
            // Infinite buffs report infinite remaining time rather than the counter's Remain.
            get { return effectiveTimer.IsInfinity() ? float.PositiveInfinity : effectiveTimer.Remain; }
        }

        public float TotalTime {
            get { return effectiveTimer.Total; }
        }

        public ISkill Skill {
            get { return skill; }
        }

        // 可被驱散
        public bool CanDisperse {
            // Always returns true; the config is not consulted.
            get { return true; }
        }

        public float Damage {
            get { return damageInfo.Damage; }
        }

        public double BaseDamage {
            get { return baseDamage; }
        }

        public int CasterID { get; private set; }

        public int ReceiverID { get; private set; }


        /// <summary>
        /// 是否为嘲讽
        /// </summary>
        public bool IsTaunt {
            get { return data.IsTaunt; }
        }

        /// <summary>
        /// buff是否存在吸收设定
        /// </summary>
        /// <returns></returns>
        public bool IsSuckDamage() {
            // A buff absorbs damage only when max_suck_damage is positive. Its capacity is that
            // fraction of baseDamage, as computed in GetMaxSuckDamage.
            return data.conf.max_suck_damage > 0f;
        }

        /// <summary>
        /// buff是否还存在吸收空间
        /// </summary>
        /// <returns></returns>
        public bool CanSuckDamage() {
            // Turns false once the absorbed total reaches the cap. After that, _TickEffective ends
            // the buff on its next call.
            return IsSuckDamage() && suckDamage < GetMaxSuckDamage();
        }

        /// <summary>
        /// 吸收伤害并增加吸收值
        /// </summary>
        /// <param name="damage"></param>
        /// <returns></returns>
        public long SuckDamage(long damage) {
            // Returns the part of the damage that was absorbed. Example: cap 100 with 70 already
            // absorbed and damage 50 gives a remaining 30, so the total is set to 100 and 30 is
            // returned; damage 20 would return 20 and leave 90. Zero or negative damage, or a full
            // absorb, returns 0.
            if (damage > 0 && CanSuckDamage()) {
                var remainSuckDamage = GetMaxSuckDamage() - suckDamage;
                if (remainSuckDamage >= damage) {
                    suckDamage += damage;
                    return damage;
                }
                suckDamage = GetMaxSuckDamage();
                return remainSuckDamage;
            }
            return 0;
        }

        /// <summary>
        /// 获取已经被吸收的伤害值
        /// </summary>
        /// <returns></returns>
        public long GetSuckDamage() {
            return suckDamage;
        }

        /// <summary>
        ///     获取最大的吸收伤害
        /// </summary>
        /// <returns></returns>
        public int GetMaxSuckDamage() {
            // The cap is truncated to int. Example: baseDamage 250 with max_suck_damage 0.5 gives
            // 125.
            return (int) (baseDamage * data.conf.max_suck_damage);
        }

        /// <summary>
        ///  最大的伤害百分比 0-1
        ///  当结算伤害的时候，如果大于该值，自动切割成最大伤害
        /// </summary>
        /// <returns></returns>
        public float MaxDamageRelative() {
            // Missing config or a negative value means no cap, so it returns 1; other values are
            // capped at 1. Example: 1.5 gives 1 and 0.3 gives 0.3.
            if(!(data != null && data.conf != null) || data.conf.max_damage_relative < 0f) return 1f;
            return Math.Min(data.conf.max_damage_relative, 1);
        }

        public bool TransferDamage() {
            // Returns false when the config is missing, otherwise the configured flag.
            if (data == null || data.conf == null) return false;
            return data.conf.transfer_damage;
        }

        public void Reset() {
            // Only restarts the timer. It does not re-run the attribute, control or effect changes
            // made in Start.
            effectiveTimer.Reset();
        }

        /// <summary>
        /// buff是否为假死状态
        /// </summary>
        /// <returns></returns>
        public bool IsFakeDeath() {
            // FAKE_DEATH is kept in status_types as a marker. Start and Stop skip it when setting
            // owner statuses, and this check drives the recover or lose step in Stop.
            if (data.conf.status_types != null && data.conf.status_types.Length > 0) {
                foreach (var status in data.conf.status_types) {
                    if (status == StatusType.FAKE_DEATH) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获得恢复生命的百分比，可为负数
        /// </summary>
        /// <returns></returns>
        public float GetFakeDeathRecoverPercent() {
            // Fraction of max HP. Stop heals by it when positive and deals damage by its magnitude
            // when negative.
            return data.conf.fake_death_recover_percent;
        }

        /// <summary>
        ///     判断该Buff是否存在BuffStatus属性
        /// </summary>
        /// <returns></returns>
        public bool HasBuffStatus() {
            // A buff status needs a buff_status config with a positive status_type. All gauge
            // methods return 0 or do nothing otherwise.
            return data.conf.buff_status != null && data.conf.buff_status.status_type > 0;
        }

        /// <summary>
        ///     判断该Buff是否在前端显示BuffStatus
        /// </summary>
        /// <returns></returns>
        public bool IsShowBuffStatus() {
            // Display also needs show_status. Without a buff status it returns false whatever that
            // flag is.
            return HasBuffStatus() && data.conf.buff_status.show_status;
        }

        /// <summary>
        ///     添加BuffStatus的变化值
        /// </summary>
        /// <param name="fixValue"></param>
        public void AddBuffStatusValue(float fixValue) {
            // Clamps the gauge and fires triggers only when a bound is crossed. Example: with max
            // 100 and value 90, adding 20 clamps to 100; because the old value 90 was below 100,
            // the full buff is added or the buff ends. Adding 5 more at 100 triggers nothing.
            // Drops to 0 behave the same, but only from a positive old value.
            if (HasBuffStatus()) {
                var oldValue = buffStatusValue;
                buffStatusValue = buffStatusValue + fixValue;
                if (buffStatusValue <= 0) {
                    buffStatusValue = 0;
                    //这里需要触发一次变成0时触发的后置buff和相关设定
                    if (oldValue > 0) {
                        if (data.conf.buff_status.status_zero_buff_id > 0) {
                            AddBuffStatusBuff(data.conf.buff_status.status_zero_buff_id);
                        }
                        if (data.conf.buff_status.status_zero_clear_buff) {
                            // Only marks the timer finished so IsEffecting turns false. Undoing
                            // Start's effects still happens in Stop.
                            effectiveTimer.Exceed();
                        }
                    }
                }
                if (buffStatusValue >= buffStatusMaxValue) {
                    buffStatusValue = buffStatusMaxValue;
                    //这里需要触发一次变成满值时触发的后置buff
                    if (oldValue < buffStatusMaxValue) {
                        if (data.conf.buff_status.status_full_buff_id > 0) {
                            AddBuffStatusBuff(data.conf.buff_status.status_full_buff_id);
                        }
                        if (data.conf.buff_status.status_full_clear_buff) {
                            effectiveTimer.Exceed();
                        }
                    }
                }
            }
        }

        private void AddBuffStatusBuff(int buffId) {
            // Follow-up buffs are added by ID through the owner's buff processor. Nothing is added
            // when there is no owner.
            if (owner != null) {
                owner.GetBuffProcessor().AddBuff(owner, buffId);
            }
        }

        /// <summary>
        ///     获取BuffStatus的数值
        /// </summary>
        /// <returns></returns>
        public float GetBuffStatusValue() {
            // Returns 0 whenever HasBuffStatus is false, so callers need not check first.
            if (HasBuffStatus()) {
                return buffStatusValue;
            }
            return 0;
        }

        private double CalBuffStatusInitValue() {
            if (HasBuffStatus()) {
                // Starting value is the flat value plus the caster's related attribute times a
                // factor. Example: 10 + 200 × 0.1 = 30. The caster is cast to IFightActor to read
                // the attribute.
                return data.conf.buff_status.status_init_value + ((IFightActor) caster).GetVariableValue(data.conf.buff_status.status_related_attribute, false) *
                       data.conf.buff_status.status_init_value_relative_attribute;
            }
            return 0;
        }

        /// <summary>
        ///     获取BuffStatus的最大数值
        /// </summary>
        /// <returns></returns>
        public float GetBuffStatusMaxValue() {
            return buffStatusMaxValue;
        }

        private double CalBuffStatusMaxValue() {
            if (HasBuffStatus()) {
                // Same formula as the initial value, using the max-specific flat value and factor.
                // Example: 100 + 200 × 0.5 = 200.
                return data.conf.buff_status.status_max_value + ((IFightActor) caster).GetVariableValue(data.conf.buff_status.status_related_attribute, false) *
                       data.conf.buff_status.status_max_value_relative_attribute;
            }
            return 0;
        }

        /// <summary>
        ///     获取BuffStatus的类型
        /// </summary>
        /// <returns></returns>
        public int GetBuffStatusType() {
            if (HasBuffStatus()) {
                return data.conf.buff_status.status_type;
            }
            return 0;
        }

        /// <summary>
        ///     buff的Status系数计算函数
        /// </summary>
        /// <param name="damageEvents"></param>
        public void TriggerDamage(List<DamageInfo> damageEvents) {
            // Each event adds Damage × status_hurt_value to the gauge in a separate call, so a
            // zero or full trigger can fire partway through the list. Every event counts toward
            // totalHurt and is queued for electrification whether or not a gauge exists.
            if (HasBuffStatus()) {
                if (!ExtendedFloat.IsZero(data.conf.buff_status.status_hurt_value)) {
                    for (var i = 0; i < damageEvents.Count; i++) {
                        AddBuffStatusValue((float) (damageEvents[i].Damage * data.conf.buff_status.status_hurt_value));
                    }
                }
            }
            for (var i = 0; i < damageEvents.Count; i++) {
                totalHurt += damageEvents[i].Damage;
            }
            this.damageEvents.AddRange(damageEvents);
        }

        public void ExtendDamage(double damage) {
            // Raises the base value that later calculations read, such as SkillDamage-type damage
            // and the absorb cap.
            baseDamage += damage;
        }

        public void ExtendTime(float extra, float max = -1) {
            // New remaining time is the remaining time plus extra, capped at max when max > 0 and
            // otherwise at the current total. Example: total 10, remaining 3 and extra 5 give 8;
            // with max 6 they give 6. An infinite buff stays infinite, and the main effect's
            // lifetime follows the new value.
            var t = effectiveTimer.IsInfinity() ? float.PositiveInfinity : effectiveTimer.Remain + extra;
            if (max > 0) {
                t = Math.Min(max, t);
            }
            else {
                t = Math.Min(t, TotalTime);
            }
            effectiveTimer.Redefine(t);
            if (gfx != null) {
                gfx.SetLifeTime(t);
            }
        }

        public void ChangeTime(float t) {
            // Sets the duration directly with no cap. When a main effect exists, its disappear
            // time is set to zero and it is replayed with the new lifetime.
            effectiveTimer.Redefine(t);
            if (gfx != null) {
                gfx.SetLifeTime(t);
                gfx.SetDisapperTime(0);
                gfx.Play();
            }
        }

        private void UpdateDamageInfo() {
            // Picks the per-tick damage by calculate_type. SkillDamage gives base × ratio, e.g.
            // 1000 × 0.05 = 50. CurrentHP gives current HP × ratio capped at baseDamage, e.g. 4000
            // × 0.1 = 400 capped to a base of 300. LostHP does the same with missing HP. Without
            // an owner the HP types keep the previous Damage, and unknown types throw.
            switch (data.conf.calculate_type) {
                case DamageCalculateType.SkillDamage:
                    damageInfo.Damage = (int) (baseDamage * data.conf.damage_ratio);
                    break;
                case DamageCalculateType.CurrentHP:
                    if (owner != null) {
                        damageInfo.Damage = (int) (owner.GetCurrentHP(true) * data.conf.damage_ratio > baseDamage
                            ? baseDamage
                            : owner.GetCurrentHP(true) * data.conf.damage_ratio);
                    }
                    break;
                case DamageCalculateType.LostHP:
                    if (owner != null) {
                        damageInfo.Damage = (int) ((owner.GetHPMax() - owner.GetCurrentHP(true)) * data.conf.damage_ratio >
                                                   baseDamage
                            ? baseDamage
                            : (owner.GetHPMax() - owner.GetCurrentHP(true)) * data.conf.damage_ratio);
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void _ProcessResist(bool value) {
            // Start passes true and Stop passes false, so the same configured buff-type, fly and
            // beat-back resistances are added and later removed.
            if (owner != null && data.conf.resistance != null) {
                if (data.conf.resistance.resist_buff_type != null && data.conf.resistance.resist_buff_type.Length > 0) {
                    foreach (var resistBuffType in data.conf.resistance.resist_buff_type) {
                        owner.SetBuffTypeResistance(resistBuffType, value);
                    }
                }
                if (data.conf.resistance.resist_fly) {
                    if (value)
                        owner.AddEffectResistance(7);
                    else
                        owner.RemoveEffectResistance(7);
                }
                if (data.conf.resistance.resist_beat_back) {
                    if (value)
                        owner.AddEffectResistance(4);
                    else
                        owner.RemoveEffectResistance(4);
                }
            }
        }

        private bool NeedToChangeDuration() {
            // Returns false when the owner has no buff processor.
            var buffProcessor = owner.GetBuffProcessor();
            if(buffProcessor == null) return false;
            // Checks only the buff that GetRelatedBuff returns for BUFF_DURATION. It matches when
            // that buff lists this buff's type in related_buff_types or this buff's ID in
            // related_buffs.
            var relatedBuff = buffProcessor.GetRelatedBuff(StatusValueType.BUFF_DURATION);
            if (relatedBuff == null || relatedBuff.data == null) return false;
            var buffConfig = relatedBuff.data.conf;
            if (buffConfig == null) return false;
            if (buffConfig.related_buff_types != null && buffConfig.related_buff_types.Length > 0) {
                foreach (var buffType in buffConfig.related_buff_types) {
                    if (buffType == BuffType) {
                        return true;
                    }
                }
            }
            if (buffConfig.related_buffs != null && buffConfig.related_buffs.Length > 0) {
                foreach (var buffID in buffConfig.related_buffs) {
                    if (buffID == ID) {
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        ///     开始添加前的修饰方法
        /// </summary>
        public void Start() {
            // Resets the timer and the interval accumulator. With an owner, it then applies
            // effects in order: the main effect sized to the timer's total, three attribute
            // changes, resistances, control, statuses, status values, shell and the gauge. The
            // interval setup follows last.
            effectiveTimer.Reset();
            intervalCounter = 0f;
            if (owner != null) {
                gfx = owner.PlayBuffGFX(data.conf.id, data.conf.getGfxPath(owner.BodyShape), effectiveTimer.Total, 0, data.conf.gfx_attach_bone);
                // Each change is the absolute amount plus baseDamage × weight, together with the
                // relative amount. Example: absolute 10, weight 0.2 and base 500 give 110. Stop
                // applies the negated amounts.
                owner.ChangeAttributeValue(data.conf.attribute1,
                    data.conf.attribute1_change_absolute + baseDamage * data.conf.attribute1_change_weight,
                    data.conf.attribute1_change_relative);
                owner.ChangeAttributeValue(data.conf.attribute2,
                    data.conf.attribute2_change_absolute + baseDamage * data.conf.attribute2_change_weight,
                    data.conf.attribute2_change_relative);
                owner.ChangeAttributeValue(data.conf.attribute3,
                    data.conf.attribute3_change_absolute + baseDamage * data.conf.attribute3_change_weight,
                    data.conf.attribute3_change_relative);
                _ProcessResist(true);
                // 控制修饰
                if (data.conf.control_type == ControlType.FREEZE) {
                    //如果owner不抗冰冻
                    if (!owner.GetStatus(StatusType.RESIST_FREEZE)) {
                        // Each control type sets its owner flag only when the owner lacks the
                        // matching resistance, and addControl records that for Stop. If the owner
                        // resists, an immediate ResistEvent fires instead.
                        addControl           = true;
                        owner.IsFreeze = true;
                    }
                    else {
                        // The event is created, fired immediately and disposed when the using
                        // block ends.
                        using (var resistEvent = ResistEvent.Create(false, data.conf.control_type, CasterID, ReceiverID, DamageAttribute.NONE)) {
                            Singleton<StageEventManager>.Instance.FireEvent(resistEvent, StageEventManager.Usage.Immediate);
                        }
                    }
                }
                else if (data.conf.control_type == ControlType.DIZZY) {
                    if (!owner.GetStatus(StatusType.RESIST_DIZZY)) {
                        addControl         = true;
                        owner.IsDizzy = true;
                    }
                    else {
                        using (var resistEvent = ResistEvent.Create(false, data.conf.control_type, CasterID, ReceiverID, DamageAttribute.NONE)) {
                            Singleton<StageEventManager>.Instance.FireEvent(resistEvent, StageEventManager.Usage.Immediate);
                        }
                    }
                }
                else if (data.conf.control_type == ControlType.CONFUSION) {
                    if (!owner.GetStatus(StatusType.RESIST_CONFUSION)) {
                        addControl               = true;
                        owner.IsConfusion = true;
                    }
                    else {
                        using (var resistEvent = ResistEvent.Create(false, data.conf.control_type, CasterID, ReceiverID, DamageAttribute.NONE)) {
                            Singleton<StageEventManager>.Instance.FireEvent(resistEvent, StageEventManager.Usage.Immediate);
                        }
                    }
                }
                else if (data.conf.control_type == ControlType.FEAR) {
                    if (!owner.GetStatus(StatusType.RESIST_FEAR)) {

                        addControl           = true;
                        // The fear target starts at the caster's position, and ControlInterval
                        // moves it to the caster's current position on each tick.
                        owner.FearTargetPosition = caster.GetActorPosition();
                        owner.IsFear       = true;
                    }
                    else {
                        using (var resistEvent = ResistEvent.Create(false, data.conf.control_type, CasterID, ReceiverID, DamageAttribute.NONE)) {
                            Singleton<StageEventManager>.Instance.FireEvent(resistEvent, StageEventManager.Usage.Immediate);
                        }
                    }
                }
                else if (data.conf.control_type == ControlType.STUN) {
                    if (!owner.GetStatus(StatusType.RESIST_STUN)) {
                        addControl            = true;
                        owner.IsStun = true;
                    }
                    else {
                        using (var resistEvent = ResistEvent.Create(false, data.conf.control_type, CasterID, ReceiverID, DamageAttribute.NONE)) {
                            Singleton<StageEventManager>.Instance.FireEvent(resistEvent, StageEventManager.Usage.Immediate);
                        }
                    }
                }
                else if (data.conf.control_type == ControlType.SILENCE) {
                    if (!owner.GetStatus(StatusType.RESIST_SILENCE)) {
                        addControl            = true;
                        owner.IsSilence = true;
                    }
                    else {
                        using (var resistEvent = ResistEvent.Create(false, data.conf.control_type, CasterID, ReceiverID, DamageAttribute.NONE)) {
                            Singleton<StageEventManager>.Instance.FireEvent(resistEvent, StageEventManager.Usage.Immediate);
                        }
                    }
                }
                else if (data.conf.control_type == ControlType.ELECTRIFICATION && data.conf.extra_electrification_ratio > 0f) {
                    if (!owner.GetStatus(StatusType.RESIST_ELECTRIFICATION)) {
                        addControl                     = true;
                        owner.IsElectrification = true;
                    }
                    else {
                        using (var resistEvent = ResistEvent.Create(false, data.conf.control_type, CasterID, ReceiverID, DamageAttribute.NONE)) {
                            Singleton<StageEventManager>.Instance.FireEvent(resistEvent, StageEventManager.Usage.Immediate);
                        }
                    }
                }

                // 状态修饰,因为状态是bitflag，可以复用
                if (data.conf.status_types != null && data.conf.status_types.Length > 0) {
                    // Statuses are bit flags set to true. FAKE_DEATH is skipped here and handled
                    // through IsFakeDeath.
                    foreach (var status in data.conf.status_types) {
                        if (status == StatusType.FAKE_DEATH) continue;
                        owner.SetStatus(status, true);
                    }
                }
                // 状态值修饰，顾名思义
                if (data.conf.status_values != null && data.conf.status_values.Length > 0) {
                    foreach (var val in data.conf.status_values) {
                        // Values are set, not added. Stop sets each one back to 0.
                        owner.SetStatusValue(val.type, val.value);
                    }
                }

                if (data.conf.add_shell) {
                    // The shell view flag is enabled for the buff's lifetime, and Stop disables
                    // it.
                    owner.Enable(CharacterViewFlag.Shell);
                }

                // The gauge starts at the computed initial value, not clamped here. The ceiling is
                // computed from the same caster attribute.
                buffStatusValue    = (float) CalBuffStatusInitValue();
                buffStatusMaxValue = (float) CalBuffStatusMaxValue();
            }
            // Interval buffs compute their heal and shield factors, then run the first tick right
            // away, before any time has passed.
            if (data.conf.interval > 0f) {
                PreProcessInterval();
                TickInterval();
            }
        }

        void PreProcessInterval() {
            // A heal skill's factor is the caster's cure recovery times the owner's all-recovery.
            // Otherwise only the owner's all-recovery is used.
            if (data.conf.heal_value > 0f) {
                if (skill != null && skill.Data.IsHealSkill) {
                    healFactor = ((IFightActor) caster).GetVariableValue(RealAttributeType.REAL_CURE_RECOVERY, false) * owner.GetVariableValue(RealAttributeType.REAL_ALL_RECOVERY, false);
                } else {
                    healFactor = owner.GetVariableValue(RealAttributeType.REAL_ALL_RECOVERY, false);
                }
            }

            if (data.ShieldDamageValue > 0f) {
                // Outside PVP and tower stages, a shield from a hero caster that is not an avatar
                // is scaled by the assistant hero factor when that config exists. Example: 1000 ×
                // 0.5 gives 500.
                if (!StageManager.Instance.IsPVP() && !StageManager.Instance.IsTower() && Config.fight != null &&  Config.fight.assistantHero != null && caster != null && caster.IsHero() && !caster.IsAvatar()) {
                    shieldDamageValue = data.ShieldDamageValue * Config.fight.assistantHero.pve_shield_damage_factor;
                }
                else {
                    shieldDamageValue = data.ShieldDamageValue;
                }
            }
        }

        void TickInterval() {
            // Runs the periodic effects in a fixed order. Damage comes first so that the area pass
            // reads the freshly computed Damage.
            if (owner != null) {
                DamageInterval();
                HealInterval();
                HealRageInterval();
                AoeInterval();
                ElectrificationInterval();
                ShieldInterval();
                ControlInterval();
            }
            // Clearing here also drops queued events when electrification is off, so the list
            // cannot grow across ticks. The gauge's time-based gain then runs even without an
            // owner.
            damageEvents.Clear();
            BuffStatusInterval();
        }


        public void Stop(bool timeout = false) {
            // The timer is exceeded first so IsEffecting is false for everything that follows.
            // With an owner, Start's changes are then reversed with negated amounts.
            effectiveTimer.Exceed();
            if (owner != null) {
                owner.ChangeAttributeValue(data.conf.attribute1,
                    -data.conf.attribute1_change_absolute - baseDamage * data.conf.attribute1_change_weight,
                    -data.conf.attribute1_change_relative);
                owner.ChangeAttributeValue(data.conf.attribute2,
                    -data.conf.attribute2_change_absolute - baseDamage * data.conf.attribute2_change_weight,
                    -data.conf.attribute2_change_relative);
                owner.ChangeAttributeValue(data.conf.attribute3,
                    -data.conf.attribute3_change_absolute - baseDamage * data.conf.attribute3_change_weight,
                    -data.conf.attribute3_change_relative);
                _ProcessResist(false);
               
                // 控制修饰
                if (addControl) {
                    // Only runs when Start actually set a flag. NOCTRL does nothing, WEAKNESS only
                    // logs, and unknown types throw.
                    switch (data.conf.control_type) {
                        case ControlType.FREEZE:
                            owner.IsFreeze         = false;
                            break;
                        case ControlType.DIZZY:
                            owner.IsDizzy   = false;
                            break;
                        case ControlType.CONFUSION:
                            owner.IsConfusion     = false;
                            break;
                        case ControlType.STUN:
                            owner.IsStun  = false;
                            break;
                        case ControlType.SILENCE:
                            owner.IsSilence     = false;
                            break;
                        case ControlType.FEAR:
                            owner.IsFear = false;
                            break;
                        case ControlType.ELECTRIFICATION:
                            owner.IsElectrification = false;
                            break;
                        case ControlType.NOCTRL:
                            break;
                        case ControlType.WEAKNESS:
                            LogMan.Info("不支持配置弱点击破状态");
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                // 状态修饰,因为状态是bitflag，可以复用
                if (data.conf.status_types != null && data.conf.status_types.Length > 0) {
                    // Flags are cleared and status values set to 0, rather than restored to
                    // earlier values.
                    foreach (var status in data.conf.status_types) {
                        if (status == StatusType.FAKE_DEATH) continue;
                        owner.SetStatus(status, false);
                    }
                }
                // 状态值修饰，顾名思义
                if (data.conf.status_values != null && data.conf.status_values.Length > 0) {
                    foreach (var val in data.conf.status_values) {
                        owner.SetStatusValue(val.type, 0);
                    }
                }
                // A positive percent heals max HP × percent, e.g. 10000 × 0.3 = 3000. A negative
                // percent deals holy damage of the negated product, e.g. -0.2 gives 2000.
                if (IsFakeDeath()) {
                    if (data.conf.fake_death_recover_percent > 0f) {
                        owner.Heal(new HealInfo {
                            CasterID   = CasterID,
                            ReceiverID = ReceiverID,
                            Heal       = (int) (owner.GetHPMax() * data.conf.fake_death_recover_percent),
                            FromType   = SkillBaseType.Buff,
                            SkillID    = skill == null ? 0 : skill.ID,
                            SkillLevel = skill == null ? 1 : skill.Data.GetLevel(),
                            IsShow     = true
                        });
                    }
                    else if (data.conf.fake_death_recover_percent < 0f) {
                        owner.Damage(new DamageInfo {
                            CasterID     = CasterID,
                            ReceiverID   = ReceiverID,
                            Damage       = - (int) (owner.GetHPMax() * data.conf.fake_death_recover_percent),
                            FromType     = SkillBaseType.Buff,
                            SkillID      = skill == null ? 0 : skill.ID,
                            DeathPosture = skill == null ? DeathPosture.None : skill.Data.DeathPosture,
                            DamageType   = DamageType.HOLY,
                            DamageAttribute = DamageAttribute.NONE,
                            SkillLevel   = skill == null ? 1 : skill.Data.GetLevel(),
                            IsShow       = true
                        });
                    }
                }

                if (data.conf.add_shell) {
                    owner.Disable(CharacterViewFlag.Shell);
                }

                // Only on timeout with a positive base. The amount is baseDamage ×
                // disappear_damage; a positive result hits enemies within the radius as damage
                // from the owner. A negative result heals the Self-type targets collected around
                // the owner by its magnitude, credited to the original caster. Example: base 400
                // with -0.5 heals 200.
                if (timeout && baseDamage > 0) {
                    DamageInfo info = damageInfo;
                    info.CasterID = ReceiverID;
                    info.Damage = (int)(baseDamage * data.conf.disappear_damage);
                    _targetList.Clear();
                    if (info.Damage > 0) {
                        SkillReceiverCollector.Collect(owner.GetActorPosition(), owner.GetActorPosition(), owner, EffectTargetType.Enemy, EffectAreaType.Circle, data.conf.disappear_damage_radius, 0, _targetList);
                        for (int i = 0; i < _targetList.Count; i++) {
                            Character receiver = _targetList[i] as Character;
                            if (receiver != null) {
                                info.ReceiverID = receiver.GetID();
                                receiver.Damage(info);
                            }
                        }
                    }
                    else if (info.Damage < 0) {
                        SkillReceiverCollector.Collect(owner.GetActorPosition(), owner.GetActorPosition(), owner, EffectTargetType.Self, EffectAreaType.Circle, data.conf.disappear_damage_radius, 0, _targetList);
                        for (int i = 0; i < _targetList.Count; i++) {
                            Character receiver = _targetList[i] as Character;
                            if (receiver != null) {
                                receiver.Heal(new HealInfo {
                                    CasterID = CasterID,
                                    ReceiverID = receiver.GetID(),
                                    Heal = -info.Damage,
                                    FromType = SkillBaseType.Buff,
                                    SkillID = skill == null ? 0 : skill.ID,
                                    SkillLevel = skill == null ? 1 : skill.Data.GetLevel(),
                                    IsShow = true
                                });
                            }
                        }
                    }
                    _targetList.Clear();
                }

                if (timeout && data.conf.damage_voldo_percent > 0f) {
                    DamageInfo info = damageInfo;
                    // Voldo damage is totalHurt × percent × baseDamage, truncated, applied to the
                    // owner. Example: 1000 × 0.1 × 2 gives 200.
                    info.Damage = (int)(totalHurt * data.conf.damage_voldo_percent * baseDamage);
                    if (info.Damage > 0) {
                        owner.Damage(info);
                    }
                }

                if (timeout ) {
                    // The disappear effect plays only when the buff ran out, not on any other
                    // Stop.
                    owner.PlayBuffGFX(data.conf.id, data.conf.getDisappearGfxPath(owner.BodyShape), data.conf.disappear_gfx_life_time, data.conf.disappear_gfx_disappear_time, data.conf.disappear_gfx_attach_bone);
                }
            }

            // The finish buff is added on every Stop, timeout or not, provided there is an owner.
            if (HasBuffStatus()) {
                if (data.conf.buff_status.buff_finish_buff_id > 0) {
                    AddBuffStatusBuff(data.conf.buff_status.buff_finish_buff_id);
                }
            }

            if (gfx != null) {
                // Effects are nulled after destruction so a later Stop skips them.
                gfx.Stop();
                gfx.Destroy();
                gfx = null;
            }
            if (controlGfx != null) {
                controlGfx.Stop();
                controlGfx.Destroy();
                controlGfx = null;
            }
        }


        public void OnTrigger() {
            // Plays the one-shot firing effect on the owner for firing_gfx_time.
            owner.PlayBuffGFX(data.conf.id, data.conf.getFiringGfxPath(owner.BodyShape), data.conf.firing_gfx_time, 0, data.conf.firing_gfx_attach_bone);
        }

        public void Tick(float deltaTime) {
            // Once the timer is exceeded, ticks do nothing, including effect visibility and absorb
            // checks.
            if (IsEffecting) {
                _TickEffective(deltaTime);
            }
        }

        void _TickEffective(float deltaTime) {
            // For finite buffs, the time added toward intervals is capped at the remaining time so
            // a long frame cannot add ticks past the end. Example: interval 1, remaining 0.5,
            // accumulator 0.8 and delta 2 add 0.5, giving 1.3, one tick and 0.3 left. The loop can
            // run several ticks in one frame.
            if (data.conf.interval > 0f) {
                var t = deltaTime;
                if (effectiveTimer.IsFinity()) {
                    t = (deltaTime < effectiveTimer.Remain ? deltaTime : effectiveTimer.Remain);
                }
                intervalCounter += t;
                while (ExtendedFloat.GreaterOrEqualsEx(intervalCounter, data.conf.interval)) {
                    TickInterval();
                    intervalCounter -= data.conf.interval;
                }
            }

            // The timer advances by the full delta after the interval ticks have run.
            effectiveTimer.Increase(deltaTime);

            if (gfx != null) {
                // Hides the main effect while the owner is invisible or its stage unit is
                // animating, and shows it again otherwise.
                if (owner != null && owner.Visible && !(owner.stageUnit != null && owner.stageUnit.InAnim)) {
                    gfx.SetResourceGameObjectActive(true);
                }
                else {
                    gfx.SetResourceGameObjectActive(false);
                }

                // For finite buffs longer than 0.5 s, in the last half second the main effect
                // stops with a fade over the remaining time. The IsPlaying check makes this happen
                // once.
                if (effectiveTimer.IsFinity() && effectiveTimer.Total > 0.5f && effectiveTimer.Remain < 0.5f) {
                    if (gfx.IsPlaying()) {
                        gfx.SetDisapperTime(effectiveTimer.Remain);
                        gfx.Stop();
                    }
                }
            }
            // 控制类指示器
            if (owner != null) {
                // Reacts to these four owner flags from any source, not only this buff. Fear,
                // silence and electrification do not show the indicator.
                if (owner.IsFreeze || owner.IsDizzy || owner.IsConfusion || owner.IsStun) {
                    if (controlGfx == null) {
                        controlGfx = owner.PlayBuffGFX(data.conf.id, data.conf.getControlGfxPath(owner.BodyShape), float.PositiveInfinity, 0, data.conf.control_gfx_attach_bone);
                    }
                }
                else {
                    if (controlGfx != null) {
                        controlGfx.Stop();
                        controlGfx.Destroy();
                        controlGfx = null;
                    }
                }
            }

            // An absorbing buff whose capacity is used up ends on this tick.
            if (IsSuckDamage() ) {
                if (!CanSuckDamage()) {
                    effectiveTimer.Exceed();
                }
            }
        }

        //控制逻辑计算放在这里
        void ControlInterval() {
            // While the owner is feared, its flee target tracks the caster's current position on
            // each tick.
            if (owner.IsFear) owner.FearTargetPosition = caster.GetActorPosition();
        }

        //BUFF状态类逻辑计算 放在这里

        void BuffStatusInterval() {
            // Each tick adds a flat amount plus a fraction of the ceiling to the gauge. Example:
            // max 200 with 0.05 adds 10. Either amount may be negative and trigger the zero edge.
            if (HasBuffStatus()) {
                if (!ExtendedFloat.IsZero( data.conf.buff_status.status_time_value)) {
                    AddBuffStatusValue(data.conf.buff_status.status_time_value);
                }
                if (!ExtendedFloat.IsZero( data.conf.buff_status.status_time_percent_value)) {
                    AddBuffStatusValue(buffStatusMaxValue * data.conf.buff_status.status_time_percent_value);
                }
            }
        }

        void ShieldInterval() {
            // The shield is added on every tick, followed by a BeAttacked call on the owner.
            if (shieldDamageValue > 0f) {
                owner.ChangeShield(shieldDamageValue);
                owner.BeAttacked();
            }
        }

        void AoeInterval() {
            // Deals the template's current Damage × aoe_damage to enemies within aoe_radius of the
            // owner, with the owner as caster. Example: 200 × 0.5 = 100. Nothing is collected when
            // the result truncates to 0.
            if (data.conf.aoe_damage > 0f) {
                DamageInfo info = damageInfo;
                info.CasterID = ReceiverID;
                info.Damage = (int) (info.Damage * data.conf.aoe_damage);
                if (info.Damage > 0) {
                    //以owner为中心，找出范围aoe_radius范围内的敌人，对其造成伤害
                    _targetList.Clear();
                    SkillReceiverCollector.Collect(owner.GetActorPosition(), owner.GetActorPosition(), owner,
                        EffectTargetType.Enemy, EffectAreaType.Circle, data.conf.aoe_radius, 0, _targetList);
                    for (int i = 0; i < _targetList.Count; i++) {
                        Character receiver = _targetList[i] as Character;
                        if (receiver != null) {
                            info.ReceiverID = receiver.GetID();
                            receiver.Damage(info);
                        }
                    }
                    _targetList.Clear();
                }
            }
        }

        void DamageInterval() {
            // The owner takes the damage first. When firing_radius > 0, the same amount also hits
            // partners of the owner within that radius, with the owner set as caster.
            if (data.conf.damage_ratio > 0f) {
                UpdateDamageInfo();

                DamageInfo info = damageInfo;

                if (info.Damage > 0) {
                    owner.Damage(info);
                    if (data.conf.firing_radius > 0f) {
                        //找出范围firing_radius范围内的伙伴，对其造成伤害
                        _targetList.Clear();
                        SkillReceiverCollector.Collect(owner.GetActorPosition(), owner.GetActorPosition(), owner,
                            EffectTargetType.Partner, EffectAreaType.Circle, data.conf.firing_radius, 0, _targetList);
                        info.CasterID = ReceiverID;
                        for (int i = 0; i < _targetList.Count; i++) {
                            Character receiver = _targetList[i] as Character;
                            if (receiver != null) {
                                info.ReceiverID = receiver.GetID();
                                receiver.Damage(info);
                            }
                        }

                        _targetList.Clear();
                    }
                }
            }
        }

        void ElectrificationInterval() {
            // Sums the damage received since the last tick and multiplies by the ratio. Example:
            // (300 + 200) × 0.2 = 100, dealt as separate damage to the owner with no vampirism or
            // reflect. A resistant owner fires a ResistEvent instead.
            if (data.conf.extra_electrification_ratio > 0f) {
                if (damageEvents.Count > 0) {
                    float dmgSum = 0;
                    for (var i = 0; i < damageEvents.Count; i++) {
                        dmgSum += damageEvents[i].Damage;
                    }
                    dmgSum *= data.conf.extra_electrification_ratio;

                    if (dmgSum > 0f) {
                        if (owner.GetStatus(StatusType.RESIST_ELECTRIFICATION)) {
                            using (var resistEvent = ResistEvent.Create(false, ControlType.ELECTRIFICATION, CasterID, ReceiverID, DamageAttribute.NONE)) {
                                Singleton<StageEventManager>.Instance.FireEvent(resistEvent, StageEventManager.Usage.Immediate);
                            }
                        }
                        else {
                            DamageInfo info = new DamageInfo {
                                CasterID        = CasterID,
                                ReceiverID      = ReceiverID,
                                DamageType      = data.DamageType,
                                DamageAttribute = data.DamageAttribute,
                                Damage          = (int) dmgSum,
                                Vampirism       = 0,
                                Reflect         = 0,
                                Critical        = false,
                                Block           = false,
                                SkillLevel      = skill != null ? skill.Data.GetLevel() : 1,
                                FromType        = SkillBaseType.Buff,
                                SkillID         = skill != null ? skill.ID : 0,
                                DeathPosture = (DeathPosture) (skill != null ? (int) skill.Data.DeathPosture : 0),
                                IsShow = true
                            };
                            owner.Damage(info);
                        }
                    }

                    damageEvents.Clear();
                }
            }
        }

        void HealInterval() {
            // Absolute uses heal_value directly, Relative uses REAL_HP × value, and SkillDamage
            // uses base × value when base > 0. The result is multiplied by healFactor and the PVP
            // heal rate, then truncated. Example: 8000 × 0.05 = 400, × 1.2 × 1 gives 480. Unlisted
            // types heal nothing.
            if (data.conf.heal_value > 0f) {
                double healValue = 0;
                switch (data.conf.heal_type) {
                    case HealType.Absolute:
                        healValue = data.conf.heal_value;
                        break;
                    case HealType.Relative:
                        healValue = owner.GetVariableValue(RealAttributeType.REAL_HP, false) * data.conf.heal_value;
                        break;
                    case HealType.SkillDamage:
                        if (baseDamage > 0) {
                            healValue = baseDamage * data.conf.heal_value;
                        }
                        break;
                }
                if (!ExtendedDouble.IsZero(healValue)) {
                    healValue = healValue * healFactor * StageManager.Instance.PVPHealRate; //基础治疗*技能系数*治疗|回复比例*pvp修正
                    owner.Heal(new HealInfo {
                        CasterID   = CasterID,
                        ReceiverID = ReceiverID,
                        Heal       = (int) healValue,
                        FromType   = SkillBaseType.Buff,
                        SkillID    = skill == null ? 0 : skill.ID,
                        SkillLevel = skill == null ? 1 : skill.Data.GetLevel(),
                        IsShow     = true
                    });
                }
            }
        }

        void HealRageInterval() {
            // Only heroes gain rage. Relative uses Hero.MaxRage, unknown types throw, and the gain
            // is scaled by the hero's rage-gained rate.
            if (data.conf.heal_rage_value > 0f && owner is Hero) {
                Hero hero        = (Hero) owner;
                float healRageValue = 0;
                switch (data.conf.heal_rage_type) {
                    case HealType.Absolute:
                        healRageValue = data.conf.heal_rage_value;
                        break;
                    case HealType.Relative:
                        healRageValue = Hero.MaxRage * data.conf.heal_rage_value;
                        break;
                    case HealType.SkillDamage:
                        if (baseDamage > 0) {
                            healRageValue = (float) baseDamage * data.conf.heal_rage_value;
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                if (!ExtendedFloat.IsZero(healRageValue)) {
                    hero.AddRage(healRageValue * (float) hero.GetAttributeValue(RealAttributeType.REAL_RAGE_GAINED_RATE));
                }
            }
        }
    }
}
