/*
 * Runs one passive or halo skill for a character. Events arrive through FireEvent, are filtered by
 * CheckEvent and queued. ProcessEvents then checks the cooldown, the trigger rule for the
 * configured event type and the condition expression, picks receivers, and applies every effect
 * entry to each receiver. GoingToDie and Dead events are processed as they arrive; all other types
 * wait for Tick, which also advances the cooldown while the owner is active. The events list, the
 * receiver list and currentReceiverIdx are shared state: receivers are rebuilt from queued events,
 * the index tracks the one being affected, and both lists are cleared after an activation.
 */
using System.Collections.Generic;
using System;
using Unique.Expression;
using Unique;
using Client;

namespace CALTAVIA.Fight
{
    public class HaloSkill : ISkill
    {
        /// <summary>
        /// Configuration for the skill; Rebuild(int) replaces it when the level differs from the
        /// current one.
        /// </summary>
        protected PassiveSkillData _data;
        /// <summary>
        /// Cooldown counter: Rebuild() marks it exceeded so a new skill is ready at once, and only
        /// an activation whose chance roll succeeds resets it.
        /// </summary>
        protected Counter _coolTimer;

        /// <summary>
        /// Index into _receivers of the target currently being affected; Receiver falls back to
        /// owner whenever it is out of range.
        /// </summary>
        protected int currentReceiverIdx;

        //存入数据集合
        private readonly Dictionary<int, SkillCondition> _conditionMap = new Dictionary<int, SkillCondition>();

        /// <summary>
        /// Character that carries the halo; the cast leaves it null if the caster passed in is not
        /// a Character. It can differ from owner, which FireEvent uses to decide whether to forward
        /// events.
        /// </summary>
        public Client.Character.Character haloCarrier
        {
            get;
            private set;
        }

        /// <summary>
        /// Character the skill acts for: the condition expression is evaluated against it, the
        /// cooldown only advances while it is active, and fixed-receiver event types target it.
        /// </summary>
        protected Client.Character.Character owner
        {
            get;
            private set;
        }

        // 触发事件
        protected readonly List<SkillEventParam> events = new List<SkillEventParam>();

        // 效果接收者
        protected readonly List<ISkillReceiver> _receivers = new List<ISkillReceiver>();

        /// <summary>
        /// Parsed from the data's condition expression by Rebuild(); when null, _CheckExpression
        /// returns true so the trigger is not blocked.
        /// </summary>
        private IBooleanExpression _conditionExpression;

        /// <summary>
        /// Both actors are cast to Character, so a non-Character argument leaves the matching
        /// property null; with a null owner Tick does nothing.
        /// </summary>
        public HaloSkill(PassiveSkillData data, ISkillCaster haloCarrier, ISkillReceiver owner)
        {
            _data = data;
            _coolTimer = new Counter(_data.CoolTime);
            this.haloCarrier = haloCarrier as Client.Character.Character;
            this.owner = owner as Client.Character.Character;
            Rebuild();
        }

        #region ISkill
        public ISkillData Data
        {
            get
            {
                return _data;
            }
        }

        public int ID
        {
            get { return _data.ID; }
        }

        public SkillBaseType Type
        {
            get { return SkillBaseType.PassiveSkill; }
        }

        public string Name
        {
            get { return _data.GetName(); }
        }

        public float Chance
        {
            get { return _data.Chance; }
        }

        public int HaloTargetType
        {
            get { return _data.HaloTargetType; }
        }

        public int TargetType
        {
            get { return _data.TargetType; }
        }
        public bool IsEffecting { get; set; }
        public float Radius { get { return _data.Radius; } }
        public EffectAreaType AoeAreaType { get { return EffectAreaType.Circle; } }
        public float AoeAreaRadius { get { return _data.Radius; } }
        public float AoeAreaRange { get { return 0; } }
        public bool IsUseAttackSpeed
        {
            get { return false; }
        }
        public bool IsUseCastSpeed
        {
            get { return false; }
        }
        /// <summary>
        /// While _ProcessEffective walks _receivers this returns the target being affected; after a
        /// successful activation the list is cleared, so it returns owner.
        /// </summary>
        public ISkillReceiver Receiver
        {
            get
            {
                if ((currentReceiverIdx >= 0) && (currentReceiverIdx < _receivers.Count)) return _receivers[currentReceiverIdx];
                return owner;
            }
        }
        public FFVector3 ReceiverPosition
        {
            get { return Receiver.GetActorPosition(); }
        }
        public FFRotation1 ReceiverRotation
        {
            get { return Receiver.GetActorRotation(); }
        }
        /// <summary>
        /// Caster position and rotation come from owner, not from haloCarrier.
        /// </summary>
        public FFVector3 CasterPosition
        {
            get { return owner.GetActorPosition(); }
        }
        public FFRotation1 CasterRotation
        {
            get { return owner.GetActorRotation(); }
        }
        public float ChanceFactor
        {
            get { return _data.ChanceFactor; }
        }
        /// <summary>
        /// Returns false when the data or its conf is missing instead of reading through a null.
        /// </summary>
        public bool UseHaloCarrierAttributes
        {
            get
            {
                if (null == _data || null == _data.conf) return false;
                return _data.conf.UseHaloCarrierAttributes;
            }
        }

        /// <summary>
        /// Same level: rebuilds the existing data in place. Different level: fetches new data by ID
        /// and level. The cooldown, conditions and expression are not refreshed here; Rebuild()
        /// does that.
        /// </summary>
        public void Rebuild(int level)
        {
            if (_data != null && _data.GetLevel() == level)
            {
                _data.ReBuild();
            }
            else
            {
                _data = SkillDataManager.Instance.GetPassiveSkillData(ID, level);
            }
        }
        #endregion ISkill

        #region ICooling
        public bool IsCooling
        {
            get
            {
                return _coolTimer.IsNotExceed();
            }
        }

        public bool IsShowCoolTime
        {
            get
            {
                return _data.IsShowCoolTime;
            }
        }

        public float CoolTime
        {
            get
            {
                return _data.CoolTime;
            }
        }

        public float CurrentCoolTime
        {
            get { return _coolTimer.Current; }
        }

        public float CurrentNormalizedCoolTime
        {
            get { return _coolTimer.CurrentNormalized; }
        }

        /// <summary>
        /// Advances the cooldown counter by the given seconds, shortening the remaining wait.
        /// </summary>
        public void AccelerateCooldown(float accelerateSeconds)
        {
            _coolTimer.Increase(accelerateSeconds);
        }

        #endregion ICooling

        #region ICondition
        /// <summary>
        /// 检查技能条件
        /// </summary>
        /// <param name="id">目标ID</param>
        /// <param name="conditionId">条件ID</param>
        /// <returns></returns>
        public virtual bool CheckCondition(int id, int conditionId)
        {
            // A condition ID with no entry in the map counts as passed.
            if (_conditionMap.ContainsKey(conditionId))
            {
                SkillCondition condition = _conditionMap[conditionId];
                return condition.CheckResult(id);
            }
            return true;
        }

        public SkillCondition GetSkillCondition(int conditionId)
        {
            if (_conditionMap.ContainsKey(conditionId))
            {
                return _conditionMap[conditionId];
            }
            return null;
        }

        /// <summary>
        /// Missing condition IDs are ignored; otherwise this skill's cloned condition computes its
        /// result from the caster, this skill and the effect data.
        /// </summary>
        public void CalculateCondition(CheckConditionEffectData effectData, ISkillCaster caster)
        {
            if (_conditionMap.ContainsKey(effectData.ConditionID))
            {
                SkillCondition condition = _conditionMap[effectData.ConditionID];
                condition.Calculate(caster, this, effectData);
            }
        }

        #endregion ICondition

        /// <summary>
        /// Events of any other type are dropped. When TransferToHaloCaster is set and the carrier
        /// is not the owner, the event goes to the carrier's own halo with the same ID instead of
        /// being queued here. If the carrier has no halo processor or no such halo, the event goes
        /// nowhere.
        /// </summary>
        public void FireEvent(PassiveSkillEventType e, SkillEventParam param)
        {
            if (e == _data.EventType)
            {
                if ((_data.data.TransferToHaloCaster) && (haloCarrier != owner))
                {
                    Client.Character.Character actor = haloCarrier;
                    if (actor != null && actor.GetHaloProcessor() != null)
                    {
                        HaloSkill halo = actor.GetHaloProcessor().GetHalo(ID);
                        if (halo != null) halo.FireEvent(e, param);
                    }
                }
                else
                {
                    PutEvent(param);
                }
            }
        }

        /// <summary>
        /// Queues only events whose actor passes the actor and buff checks; GoingToDie and Dead
        /// events are then processed at once.
        /// </summary>
        private void PutEvent(SkillEventParam param)
        {
            if (CheckEvent(param))
            {
                events.Add(param);
                if (IsFireEventImmediately()) ProcessEvents();
            }
        }

        #region ITick
        /// <summary>
        /// Uses the stage's delta time for the cooldown, and only while the owner exists and is
        /// active; deferred event types are processed here.
        /// </summary>
        public void Tick(float deltaTime)
        {
            if (null != owner)
            {
                if (owner.IsActive())
                {
                    _coolTimer.Increase(StageManager.Instance.deltaTime);

                    if (!IsFireEventImmediately()) ProcessEvents();
                }
            }
        }
        #endregion ITick

        /// <summary>
        /// There are three outcomes. While cooling, queued events are discarded. When the cooldown
        /// is over and the trigger passes, receivers are chosen and effects run; the cooldown
        /// restarts only if the chance roll succeeded, and events are cleared either way. Otherwise
        /// events keep accumulating, and once there are more than 50 the oldest is dropped on each
        /// call.
        /// </summary>
        private void ProcessEvents()
        {
            if (IsCooling)
            {
                events.Clear();
            }
            else if (_coolTimer.IsExceed() && CheckTrigger())
            {
                _CheckReceiver();
                if (_ProcessEffective())
                {
                    _coolTimer.Reset();
                }
                events.Clear();
            }
            else if (events.Count > 50)
            {
                events.RemoveAt(0);
            }
        }

        #region 事件监听
        /// <summary>
        /// 检查事件是否符合要求
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool CheckEvent(SkillEventParam param)
        {
            // Events from actors that can no longer be looked up are rejected.
            Client.Character.Character actor = Client.Character.Character.GetCharacter(param.ActorId);
            if (actor == null) return false;
            if (!CheckEventActor(actor)) return false;
            if (!CheckEventActorBuff(actor)) return false;
            return true;
        }

        /// <summary>
        /// Dying and death events are handled inside PutEvent rather than at the next Tick.
        /// </summary>
        private bool IsFireEventImmediately()
        {
            if (null == _data) return false;
            return (_data.EventType == PassiveSkillEventType.GoingToDie) || (_data.EventType == PassiveSkillEventType.Dead);
        }

        /// <summary>
        /// Builds _receivers from the event type. Fixed-receiver types use the owner alone, and
        /// event-driven types use the distinct actors of queued events in arrival order. An
        /// unlisted type throws.
        /// </summary>
        private void _CheckReceiver()
        {
            _receivers.Clear();

            switch (_data.EventType)
            {
                case PassiveSkillEventType.None:
                case PassiveSkillEventType.EnemyAround:
                case PassiveSkillEventType.StartWalk:
                case PassiveSkillEventType.StopWalk:
                case PassiveSkillEventType.AppearOnBattle:
                case PassiveSkillEventType.Block:

                    // A ReceiverCount of 0 gives no receiver for these types; any other value,
                    // including a negative one, gives the owner.
                    if (_data.ReceiverCount != 0)
                    {
                        _receivers.Add(owner);
                    }
                    break;

                case PassiveSkillEventType.GoingToDie://濒死时，buff归来源处理逻辑，不受数量限制
                    for (int i = 0; i < events.Count; ++i)
                    {
                        Client.Character.Character character = Client.Character.Character.GetCharacter(events[i].ActorId);
                        if (character != null && !_receivers.Contains(character))
                        {
                            _receivers.Add(character);
                        }
                    }
                    break;

                case PassiveSkillEventType.Attack:
                case PassiveSkillEventType.UseSkill:
                case PassiveSkillEventType.Critical:
                case PassiveSkillEventType.Damage:
                case PassiveSkillEventType.Hurt:
                case PassiveSkillEventType.UseHealSkill:
                case PassiveSkillEventType.AddBuff:
                case PassiveSkillEventType.UseUltiSkill:
                case PassiveSkillEventType.BeHealed:
                    // A negative ReceiverCount removes the cap; otherwise the first distinct
                    // actors up to the cap are taken. Example: cap 2 and events from A, A, B, C
                    // gives A, B. A cap of 0 yields no receivers.
                    for (int i = 0; i < events.Count
                        && (_data.ReceiverCount < 0 || _receivers.Count < _data.ReceiverCount); ++i)
                    {
                        Client.Character.Character character = Client.Character.Character.GetCharacter(events[i].ActorId);
                        if (character != null && !_receivers.Contains(character))
                        {
                            _receivers.Add(character);
                        }
                    }
                    break;
                case PassiveSkillEventType.Dead:
                    for (int i = 0; i < events.Count
                        && (_data.ReceiverCount < 0 || _receivers.Count < _data.ReceiverCount); ++i)
                    {
                        Client.Character.Character character = Client.Character.Character.GetCharacter(events[i].ActorId);
                        if (character != null && !_receivers.Contains(character))
                        {
                            _receivers.Add(character);
                        }
                    }

                    // Moves the owner to the front so its effects are applied before those of the
                    // other receivers.
                    if (_receivers.Contains(owner))
                    {
                        _receivers.Remove(owner);
                        _receivers.Insert(0, owner);
                    }
                    break;

                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Each event type has its own count rule, and the result is then ANDed with the condition
        /// expression, so a failing expression blocks every type. A type not listed leaves the
        /// result false.
        /// </summary>
        private bool CheckTrigger()
        {
            bool triggerResult = false;
            switch (_data.EventType)
            {
                case PassiveSkillEventType.None:
                    triggerResult = true;
                    break;

                case PassiveSkillEventType.UseSkill:
                    if (CheckEventCount() && CheckEventUseSkillID())
                    {
                        triggerResult = true;
                    }
                    break;

                case PassiveSkillEventType.Attack:
                case PassiveSkillEventType.Critical:
                case PassiveSkillEventType.Damage:
                case PassiveSkillEventType.Hurt:
                case PassiveSkillEventType.UseHealSkill:
                case PassiveSkillEventType.StartWalk:
                case PassiveSkillEventType.StopWalk:
                case PassiveSkillEventType.Dead:
                case PassiveSkillEventType.UseUltiSkill:
                case PassiveSkillEventType.BeHealed:
                case PassiveSkillEventType.AppearOnBattle:
                case PassiveSkillEventType.Block:
                    if (CheckEventCount())
                    {
                        triggerResult = true;
                    }
                    break;

                case PassiveSkillEventType.GoingToDie:
                    if (CheckEventCount())
                    {
                        triggerResult = true;
                    }
                    break;

                case PassiveSkillEventType.EnemyAround:
                    if (CheckEventEnemyAround())
                    {
                        triggerResult = true;
                    }
                    break;

                case PassiveSkillEventType.AddBuff:
                    if (CheckEventCount() && CheckBuffCount())
                    {
                        triggerResult = true;
                    }
                    break;
            }
            // Evaluated even when the type rule has already failed.
            triggerResult &= _CheckExpression();
            return triggerResult;
        }

        /// <summary>
        /// Searches a circle of EventSearchRadius around the owner for actors matching
        /// EventActorType, independent of queued events. At least EventCount actors must be found.
        /// If a buff ID or buff type is configured, at least EventCount of them must also carry it.
        /// Example: EventCount 2, three found, only one with the buff ID: fails.
        /// </summary>
        private bool CheckEventEnemyAround()
        {
            // The using block disposes the collected list once the checks finish.
            using (var receivers = SkillReceiverCollector.Collect(owner.GetActorPosition(), owner.GetActorPosition(), owner, (EffectTargetType)_data.EventActorType, EffectAreaType.Circle, _data.EventSearchRadius, 0f, HeroElement.Everything, false))
            {
                if (receivers.Count < _data.EventCount) return false;

                if (_data.EventActorBuffID > 0)
                {
                    int t = 0;
                    for (int i = 0; i < receivers.Count; i++)
                    {
                        Client.Character.Character c = receivers[i] as Client.Character.Character;
                        if (null != c)
                        {
                            if (c.GetBuffProcessor().HasBuff(BuffEffectDataKey.ID, _data.EventActorBuffID))
                            {
                                t++;
                            }
                        }
                    }
                    if (t < _data.EventCount)
                    {
                        return false;
                    }
                }

                if (_data.EventActorBuffType > 0)
                {
                    int t = 0;
                    for (int i = 0; i < receivers.Count; i++)
                    {
                        Client.Character.Character c = receivers[i] as Client.Character.Character;
                        if (null != c)
                        {
                            if (c.GetBuffProcessor().HasBuff(BuffEffectDataKey.TYPE, _data.EventActorBuffType))
                            {
                                t++;
                            }
                        }
                    }
                    if (t < _data.EventCount)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Applies only when AddedBuffType is set. Every pass tests the same owner state, so t ends
        /// as either events.Count or 0. Passing needs the owner to hold at least AddedBuffCount
        /// buffs of that type and at least EventCount queued events.
        /// </summary>
        private bool CheckBuffCount()
        {
            if (_data.AddedBuffType != 0)
            {
                int t = 0;
                for (int i = 0; i < events.Count; i++)
                {
                    BuffProcessor buffs = owner.GetBuffProcessor();
                    if (buffs == null || buffs.Buffs == null || !buffs.Buffs.ContainsKey(_data.AddedBuffType) || buffs.Buffs[_data.AddedBuffType].Count < _data.AddedBuffCount) continue;
                    t++;
                }
                if (t < _data.EventCount)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 检查数量条件
        /// </summary>
        /// <returns></returns>
        private bool CheckEventCount()
        {
            // An EventCount of zero or less always passes.
            if (events.Count < _data.EventCount)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查触发事件的技能ID条件
        /// </summary>
        /// <returns></returns>
        private bool CheckEventUseSkillID()
        {
            // Zero disables the filter. Otherwise at least EventCount queued events must carry the
            // configured skill ID, with duplicates counted. Example: EventCount 2, events for
            // skills 7, 7 and 9, configured ID 7: passes.
            if (_data.EventUseSkillID != 0)
            {
                int t = 0;
                for (int i = 0; i < events.Count; i++)
                {
                    if (events[i].SkillId == _data.EventUseSkillID)
                    {
                        t++;
                    }
                }
                if (t < _data.EventCount)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// When EventActorIsHaloCaster is set, only the halo carrier qualifies and the other
        /// filters are skipped; otherwise the camp, character type and element checks must all
        /// pass.
        /// </summary>
        private bool CheckEventActor(ISkillActor character)
        {
            if (_data.EventActorIsHaloCaster)
                return haloCarrier == character;

            return CheckEventActorType(character) && CheckEventCharacterType(character) &&
                   CheckEventActorElementType(character);
        }

        /// <summary>
        /// 检查发起actor的阵营条件
        /// </summary>
        /// <param name="character"></param>
        /// <returns></returns>
        private bool CheckEventActorType(ISkillActor character)
        {
            // EffectTargetType.None disables the camp filter. With the Self flag the owner itself
            // passes by ID match; otherwise the camp types of owner and actor decide.
            if (_data.EventActorType != (int)EffectTargetType.None)
            {
                //检查阵营
                if (EffectData.IsTargetType((EffectTargetType)_data.EventActorType, EffectTargetType.Self) && owner.GetID() == character.GetID())
                {
                    return true;
                }
                if (EffectData.IsTarget((EffectTargetType)_data.EventActorType, owner.GetCampType(), character.GetCampType()))
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查发起actor的类型条件
        /// </summary>
        /// <param name="character"></param>
        /// <returns></returns>
        private bool CheckEventCharacterType(ISkillActor character)
        {
            // Bit 1 accepts heroes, bit 2 any NPC, and bit 4 only NPCs whose monster template is
            // marked summoned. Example: 5 accepts heroes and summoned NPCs but not other NPCs.
            // Zero or negative disables the filter.
            if (_data.EventCharacterType > 0)
            {
                //位运算，判断各类型是否匹配
                if ((_data.EventCharacterType & 1) > 0 && character.IsHero())
                {
                    return true;
                }
                if ((_data.EventCharacterType & 2) > 0 && character.IsNPC())
                {
                    return true;
                }
                if ((_data.EventCharacterType & 4) > 0 && character.IsNPC())
                {
                    var npc = character as Client.Character.NPC;
                    if (null != npc && null != npc.MonsterTemplateData && npc.MonsterTemplateData.summoned)
                    {
                        return true;
                    }
                }

                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查事件角色的元素条件
        /// </summary>
        /// <param name="character"></param>
        /// <returns></returns>
        private bool CheckEventActorElementType(ISkillActor character)
        {
            // Once an element is required, only Hero actors can pass; every other actor is
            // rejected.
            if (_data.EventActorElementType > 0)
            {
                Client.Character.Hero hero = character as Client.Character.Hero;
                if (null != hero)
                {
                    return EffectData.IsElementMatch(hero.GetElementType(), (HeroElement)_data.EventActorElementType);
                }

                return false;
            }
            return true;

        }

        /// <summary>
        /// 检查发起者是否符合Buff条件
        /// </summary>
        /// <param name="character"></param>
        /// <returns></returns>
        private bool CheckEventActorBuff(ISkillReceiver character)
        {
            // Buff ID and buff type are independent requirements; each is skipped when zero or
            // negative, and both must hold when set.
            if (_data.EventActorBuffID > 0)
            {
                if (!character.GetBuffProcessor().HasBuff(BuffEffectDataKey.ID, _data.EventActorBuffID))
                {
                    return false;
                }
            }
            if (_data.EventActorBuffType > 0)
            {
                if (!character.GetBuffProcessor().HasBuff(BuffEffectDataKey.TYPE, _data.EventActorBuffType))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 检查表达式是否为真
        /// </summary>
        /// <returns></returns>
        private bool _CheckExpression()
        {
            if (_conditionExpression != null)
            {
                // Evaluated against the owner, not against the event actor.
                return _conditionExpression.GetValue(owner);
            }
            return true;
        }
        /// <summary>
        /// Rolls the chance, clears condition state, may apply weakness, announces the activation,
        /// then applies every effect entry to each receiver in list order. Returns false only when
        /// the chance roll fails; _receivers is cleared only on the success path.
        /// </summary>
        private bool _ProcessEffective()
        {
            // 几率
            float chance = _data.Chance * (_data.ChanceLevelUp ? _data.ChanceFactor : 1);
            float rate = Singleton<FightRandomMan>.Instance.RandomSingle();
            // Example: Chance 0.5 with ChanceLevelUp set and ChanceFactor 1.2 gives 0.6; a roll of
            // 0.7 fails and a roll of 0.6 passes.
            if (rate > chance)
            {
                return false;
            }
            // Conditions are cleared so values calculated during this activation start fresh.
            Dictionary<int, SkillCondition>.Enumerator cit = _conditionMap.GetEnumerator();
            while (cit.MoveNext())
            {
                SkillCondition condition = cit.Current.Value;
                if(null != condition) condition.Clear();
            }

            // Weakness is rolled before the effect check, so it can apply even when there are no
            // effect entries or no receivers.
            _ProcessWeakness();

            if (null != owner && _data.EffectData.Count > 0)
            {
                // The event carries the halo carrier's ID, not the owner's, and is fired
                // immediately and then disposed.
                using (PassiveSkillEvent e = PassiveSkillEvent.Create(haloCarrier.GetID(), this))
                {
                    StageEventManager.Instance.FireEvent(e, StageEventManager.Usage.Immediate);
                }

                // currentReceiverIdx is kept in step with the loop so Receiver reports the target
                // being processed.
                currentReceiverIdx = 0;
                while (currentReceiverIdx < _receivers.Count)
                {
                    ISkillReceiver r = _receivers[currentReceiverIdx];
                    for (int i = 0; i < _data.EffectData.Count; i++)
                    {
                        EffectData e = _data.EffectData[i];

                        SkillUtil.ProcessEffect(this, owner, r, e);
                    }

                    currentReceiverIdx++;
                }
            }
            _receivers.Clear();
            return true;
        }

        /// <summary>
        /// A separate roll from the skill chance: it sets weakness on the owner for
        /// WeaknessElapseTime when the roll is at or below WeaknessChance.
        /// </summary>
        private void _ProcessWeakness()
        {
            if (_data.WeaknessChance > 0)
            {
                float rate = Singleton<FightRandomMan>.Instance.RandomSingle();
                if (rate <= _data.WeaknessChance)
                {
                    if (null != owner)
                    {
                        owner.SetWeakness(_data.WeaknessElapseTime);
                    }
                }
            }
        }
        #endregion 事件监听

        /// <summary>
        /// Resets runtime state from _data: a ready cooldown, the parsed expression (null if it is
        /// not boolean), and a fresh clone of each configured condition keyed by ID, with later
        /// duplicates overwriting earlier ones. The receiver list is emptied, but queued events are
        /// kept.
        /// </summary>
        protected void Rebuild()
        {
            _coolTimer.Exceed();

            _conditionExpression = Parser.BuildExpression(_data.ConditionExpression) as IBooleanExpression;
            
            _conditionMap.Clear();
            _receivers.Clear();
            for (int i = 0; i < _data.data.Conditions.Count; i++)
            {
                _conditionMap[_data.data.Conditions[i].ID] = (SkillCondition)_data.data.Conditions[i].Clone();
            }
        }
    }
}
