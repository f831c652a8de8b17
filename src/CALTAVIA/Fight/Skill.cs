/*
 * Runs one cast of a configured skill for its caster: it checks whether a cast is allowed, then
 * advances an effect timer on each Tick and walks the skill's blocks in order, firing each block's
 * effects once their start time passes. Cast resets the timers and condition state but picks no
 * block; the first Tick selects one, because Clear has left the block end time at 0 and the index
 * at -1. A block can be replayed by calling Loop shortly before it ends. Separately,
 * TriggerSkillEventBlock queues effects from event blocks, and the next Tick runs them whether or
 * not the skill is still active. Clear resets all per-cast state, and the constructor depends on
 * it.
 */
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Fight;
using Unique;

namespace CALTAVIA.Fight
{
    public class Skill : ISkill
    {
        /// <summary>
        /// Replaced by Rebuild when the level changes, so every property that reads through it
        /// reflects the current level.
        /// </summary>
        private SkillData _data;
        public ISkillData Data
        {
            get { return _data; }
        }
        /// <summary>
        /// Supplies the position, speed, cooldown speed and callbacks; it is asked for its cooldown
        /// speed each time CoolTime is read.
        /// </summary>
        private readonly ISkillCaster _caster;

        // 技能运行时
        private readonly Counter _effectiveTimer;
        /// <summary>
        /// _effectiveTimer counts elapsed skill time, scaled by attack and cast speed. The cooldown
        /// timer counts up towards CoolTime, using the caster's cooldown speed as it stood at the
        /// last Redefine.
        /// </summary>
        private readonly Counter _coolTimer;

        // 效果时间序列(即将触发的效果)
        private readonly LinkedList<EffectData> _prepareEffects = new LinkedList<EffectData>(); //在技能表里配置的
        /// <summary>
        /// Holds the effects already due this tick, moved out of _prepareEffects before any of them
        /// is run.
        /// </summary>
        private readonly LinkedList<EffectData> _currentProcessingEffects = new LinkedList<EffectData>();

        // 触发条件
        private readonly Dictionary<int, SkillCondition> _conditionMap = new Dictionary<int, SkillCondition>();

        // 攻击弱点
        private bool _weaknessHappen;
        /// <summary>
        /// Set when the progress bar is shown, so that it is shown once per cast; Clear resets it.
        /// </summary>
        private bool _showingProgressBar;

        /// <summary>
        /// The block now running, or null between casts; the hide, interrupt and loop checks all
        /// return their defaults while it is null.
        /// </summary>
        private SkillBlock _playingSkillBlock;
        /// <summary>
        /// The cumulative end time of the current block on _effectiveTimer. It is the sum of the
        /// TotalTime of every block visited, including any skipped for a failed condition.
        /// </summary>
        private float _currentBlockEndTime;
        /// <summary>
        /// Is -1 after Clear, so the block search starts again at index 0.
        /// </summary>
        private int _currentBlockIndex;

        // 循环
        private float _lastLoopTime = 0f;
        /// <summary>
        /// The time of the most recent Loop call and its receiver; a loop is taken only if this
        /// time is within 0.1 seconds of the moment the block ends.
        /// </summary>
        private ISkillReceiver _nextLoopReceiver = null;

        // 由事件触发的技能效果
        private readonly List<KeyValuePair<ISkillReceiver, TempList<EffectData>>> _prepareEventEffects = new List<KeyValuePair<ISkillReceiver, TempList<EffectData>>>();
        /// <summary>
        /// Pairs each event receiver with a pooled list; _ProcessEvents disposes every list and
        /// then empties this queue.
        /// </summary>
        private readonly LinkedList<EffectData> _currentProcessingEventEffects = new LinkedList<EffectData>();

        /// <summary>
        /// The timers must exist before _Rebuild runs, because _Rebuild calls Exceed on the
        /// cooldown and Clear exhausts the effect timer.
        /// </summary>
        public Skill(SkillData data, ISkillCaster caster)
        {
            _data = data;
            _caster = caster;
            _effectiveTimer = new Counter(_data.TotalTime);
            _coolTimer = new Counter(CoolTime);

            _Rebuild();
        }

        public int ID
        {
            get { return _data.ID; }
        }

        public SkillBaseType Type
        {
            get { return SkillBaseType.Skill; }
        }

        public int TargetType
        {
            get { return _data.TargetType; }
        }

        public List<SkillAction> SkillActions
        {
            get { return _data.SkillActions; }
        }

        /// <summary>
        /// Hide windows are relative to the block start, with an exclusive start and an inclusive
        /// end. Example: if the block starts at 1.0 and the window is 0.2 to 0.5, the weapon is
        /// hidden for timer values above 1.2 up to 1.5.
        /// </summary>
        public bool NeedHideWeapon()
        {
            if (_playingSkillBlock != null)
            {
                if (_playingSkillBlock.HideWeapon)
                {
                    return (_playingSkillBlock.HideWeaponStartTime + LastSkillBlockEndTime < _effectiveTimer.Current)
                        && (_effectiveTimer.Current <= _playingSkillBlock.HideWeaponEndTime + LastSkillBlockEndTime);
                }
            }
            return false;
        }

        public bool NeedHideModel()
        {
            if (_playingSkillBlock != null)
            {
                if (_playingSkillBlock.HideModel)
                {
                    return (_playingSkillBlock.HideModelStartTime + LastSkillBlockEndTime < _effectiveTimer.Current)
                        && (_effectiveTimer.Current <= _playingSkillBlock.HideModelEndTime + LastSkillBlockEndTime);
                }
            }
            return false;
        }

        /// <summary>
        /// True only when the timer is at zero, for example right after Cast and before the first
        /// Tick.
        /// </summary>
        public bool IsImmediately
        {
            get { return _effectiveTimer.IsZero(); }
        }

        public bool IsEffecting
        {
            get { return _effectiveTimer.IsNotExceed(); }
        }

        public float Radius
        {
            get { return _data.Radius; }
        }

        public float CurrentTime
        {
            get { return _effectiveTimer.Current; }
        }

        public float RemainTime
        {
            get { return _effectiveTimer.Remain; }
        }

        public float EffectiveTime
        {
            get { return _data.TotalTime; }
        }

        public bool IsCooling
        {
            get { return _coolTimer.IsNotExceed(); }
        }

        /// <summary>
        /// Divides the base cooldown by the caster's cooldown speed unless that speed is zero.
        /// Example: a base of 8 with a speed of 2 gives 4; a speed of 0 keeps 8.
        /// </summary>
        public float CoolTime
        {
            get
            {
                return (ExtendedFloat.IsZero(_caster.GetSkillCoolSpeed()) ? _data.CoolTime : _data.CoolTime / _caster.GetSkillCoolSpeed());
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

        public bool HasSlider
        {
            get { return _data.HasSlider; }
        }

        public bool IsSliderRightToLeft
        {
            get { return _data.IsSliderRightToLeft; }
        }

        public bool ShowSlider
        {
            get { return _data.ShowSlider; }
        }

        public float SliderStartTime
        {
            get { return _data.SliderStartTime; }
        }

        public float SliderEndTime
        {
            get { return _data.SliderEndTime; }
        }

        /// <summary>
        /// Unlike the hide windows, the slider window is compared with the whole-skill timer and is
        /// not offset by LastSkillBlockEndTime.
        /// </summary>
        public bool IsInSliderTime
        {
            get { return HasSlider && (SliderStartTime < _effectiveTimer.Current) && (_effectiveTimer.Current <= SliderEndTime); }
        }

        public bool IsUseAttackSpeed
        {
            get { return _data.UseAttackSpeed; }
        }

        public bool IsUseCastSpeed
        {
            get { return _data.UseCastSpeed; }
        }

        public bool IsAutoRotate
        {
            get { return _data.AutoRotate; }
        }

        public float AutoRotateDelayTime
        {
            get { return _data.AutoRotateDelayTime; }
        }

        public float AutoRotateTurnTime
        {
            get { return _data.AutoRotateTurnTime; }
        }

        public float AutoRotateEndTime
        {
            get { return _data.AutoRotateEndTime; }
        }

        public bool IsManuallyMove
        {
            get { return _data.ManuallyMove; }
        }

        public bool IsManuallyMoveSpeedRelative
        {
            get { return _data.ManuallyMoveSpeedRelative; }
        }

        public float ManuallyMoveSpeed
        {
            get { return IsManuallyMove ? _data.ManuallyMoveSpeed : 0f; }
        }

        public bool IsManuallyRotate
        {
            get { return _data.ManuallyRotate; }
        }

        public float ManuallyRotateDelay
        {
            get { return _data.ManuallyRotateDelay; }
        }

        public EffectAreaType AoeAreaType
        {
            get { return _data.AoeAreaType; }
        }

        public float AoeAreaRadius
        {
            get { return _data.AreaRadius; }
        }

        public float AoeAreaRange
        {
            get { return _data.AreaRange; }
        }

        public SkillCastType SkillCastType
        {
            get { return _data.SkillCastType; }
        }

        public string SkillCastRangeGFXPath
        {
            get { return _data.SkillCastRangeGFXPath; }
        }

        public FFVector3 SkillCastRangeScale
        {
            get { return _data.SkillCastRangeScale; }
        }

        public ISkillReceiver Receiver { get; set; }

        public FFVector3 CasterPosition { get; private set; }

        public FFRotation1 CasterRotation { get; private set; }

        public FFVector3 ReceiverPosition { get; private set; }

        public FFRotation1 ReceiverRotation { get; private set; }

        public float LastSkillBlockEndTime { get; private set; }

        public bool IsLoop
        {
            get { return (_data != null) && (_data.SkillCastType == SkillCastType.Loop); }
        }

        public bool IsLooping
        {
            get { return (_playingSkillBlock != null) && _playingSkillBlock.IsLoop; }
        }

        /// <summary>
        /// At the same level the existing data is rebuilt in place; otherwise new data is fetched
        /// for ID and level. Only _data changes here; the timers and the condition map keep their
        /// current state.
        /// </summary>
        public void Rebuild(int level)
        {
            if (_data != null && level == _data.GetLevel())
            {
                _data.ReBuild();
            }
            else
            {
                _data = SkillDataManager.Instance.GetSkillData(ID, level);
            }
        }

        public SkillBlock GetPlayingSkillBlock()
        {
            return _playingSkillBlock;
        }

        /// <summary>
        /// The seconds are divided by the cooldown speed, to match the scaled CoolTime. Example: 3
        /// seconds at a speed of 1.5 advances the cooldown by 2.
        /// </summary>
        public void AccelerateCooldown(float accelerateSeconds)
        {
            if (!ExtendedFloat.IsZero(_caster.GetSkillCoolSpeed()))
            {
                _coolTimer.Increase(accelerateSeconds / _caster.GetSkillCoolSpeed());
            }
            else
            {
                _coolTimer.Increase(accelerateSeconds);
            }
        }

        /// <summary>
        /// Collects the effects of every event block that fires for this event into one pooled
        /// list, and queues it with its receiver only when it is not empty. The queued effects run
        /// on the next Tick, in _ProcessEvents.
        /// </summary>
        public void TriggerSkillEventBlock(SkillEventConditionType skillEventConditionType, ISkillCaster caster, ISkillReceiver receiver, EffectData data)
        {
            TempList<EffectData> result = TempList<EffectData>.Alloc();
            if (_data != null)
            {
                for (int j = 0; j < _data.SkillEventBlocks.Count; j++)
                {
                    if (_data.SkillEventBlocks[j].Trigger(skillEventConditionType, caster, receiver, data))
                    {
                        var tList = _data.SkillEventBlocks[j].GetEffectDatas();
                        if (tList != null)
                        {
                            result.AddRange(tList);
                        }
                    }
                }

                if (result.Count > 0)
                {
                    _prepareEventEffects.Add(new KeyValuePair<ISkillReceiver, TempList<EffectData>>(receiver, result));
                }
            }
        }

        /// <summary>
        /// Only records the request; the replay takes place in CheckPlayingSkillBlock when the
        /// current looping block reaches its end.
        /// </summary>
        public bool Loop(ISkillReceiver receiver)
        {
            if (receiver == null)
            {
                return false;
            }

            if (IsLoop && IsLooping)
            {
                _lastLoopTime = Singleton<FightCoreMan>.Instance.Time;
                _nextLoopReceiver = receiver;
                return true;
            }

            return false;
        }

        public bool ActionGotoNextBlock { get; set; }
        /// <summary>
        /// Runs only once the timer reaches the current block end. A looping block is replayed if
        /// Loop was called within 0.1 s, which rewinds the timer to the block start. Otherwise it
        /// searches forward for the first later block whose condition passes. Each failed block
        /// still adds its TotalTime to the end time and moves the timer past it. With no block
        /// left, the skill finishes once the timer is exceeded.
        /// </summary>
        private bool CheckPlayingSkillBlock()
        {
            if (_effectiveTimer.Current >= _currentBlockEndTime)
            {
                if (IsLooping)
                {
                    if (Singleton<FightCoreMan>.Instance.Time - _lastLoopTime <= 0.1f)
                    {
                        // Resetting and then adding LastSkillBlockEndTime puts the timer back at
                        // this block's start, so its effect start times are measured from zero
                        // again.
                        _effectiveTimer.Reset();
                        _effectiveTimer.Increase(LastSkillBlockEndTime);
                        Receiver = _nextLoopReceiver;
                        _AddNewBlockEffects();
                        ActionGotoNextBlock = true;
                        _AddRageWhenCastSkill();
                        return true;
                    }
                }
                for (int i = _currentBlockIndex + 1; i < _data.SkillBlocks.Count; i++)
                {
                    SkillBlock skillBlock = _data.SkillBlocks[i];
                    // LastSkillBlockEndTime becomes the start of the candidate block. Example:
                    // after a first block of 1.0, a second block of 2.0 starts at 1.0 and ends at
                    // 3.0.
                    LastSkillBlockEndTime = _currentBlockEndTime;
                    _currentBlockEndTime += skillBlock.TotalTime;
                    if (!skillBlock.CheckCondition(this, _caster, Receiver))
                    {
                        // Moves the timer to the end of the skipped block, so the next block
                        // starts at the right time.
                        _effectiveTimer.Redefine(_data.TotalTime);
                        _effectiveTimer.Increase(_currentBlockEndTime);
                        continue;
                    }

                    _playingSkillBlock = skillBlock;
                    _currentBlockIndex = i;
                    _AddNewBlockEffects();
                    ActionGotoNextBlock = true;

                    return true;
                }

                if (_effectiveTimer.IsExceed())
                {
                    _caster.OnSkillFinished(this, false);
                    Clear();
                }
                else
                {
                    // Reached when every block has been passed but the timer has not yet run out;
                    // the skill stays active and this check runs again on each later tick.
                    LogMan.Warning("技能:{0}遍历完所有的Block但仍未结束", ID);
                }
            }

            return false;
        }

        /// <summary>
        /// Copies in block order. _ProcessEffective stops at the first effect whose start time has
        /// not come, so an earlier-timed effect listed after a later one waits behind it.
        /// </summary>
        private void _AddNewBlockEffects()
        {
            _prepareEffects.Clear();
            for (int i = 0; i < _playingSkillBlock.EffectDatas.Count; i++)
            {
                _prepareEffects.AddLast(_playingSkillBlock.EffectDatas[i]);
            }
        }

        /// <summary>
        /// The checks run in a fixed order and the first failure is returned: cooling, no receiver,
        /// inactive receiver, range, the caster's own veto, then a cast still in progress. A cast
        /// in progress is allowed only to request a loop on a looping block.
        /// </summary>
        public FFResult CanCast(ISkillReceiver receiver)
        {
            if (IsCooling)
            {
                return FFResult.SkillCastFail_Cooling;
            }

            if (receiver == null)
            {
                return FFResult.SkillCastFail_NoReceiver;
            }

            if (!receiver.IsActive())
            {
                return FFResult.SkillCastFail_ReceiverNotActive;
            }

            FFVector3 offset = receiver.GetActorPosition() - _caster.GetActorPosition();
            // Range is measured to the receiver's edge, with squared values. Example: a radius of
            // 3 and a receiver radius of 0.5 allow a squared distance of up to 12.25.
            float dist = Radius + receiver.GetActorRadius();
            if (offset.sqrMagnitude > dist * dist)
            {
                return FFResult.SkillCastFail_ReceiverTooFar;
            }

            FFResult result = _caster.CanCastSkill(this, receiver);
            if (result != FFResult.Success)
            {
                return result;
            }

            if (IsEffecting)
            {
                if (!IsLoop || !IsLooping)
                {
                    return FFResult.SkillCastFail_Effecting;
                }
            }

            return FFResult.Success;
        }

        public FFResult Cast(ISkillReceiver receiver)
        {
            FFResult result = CanCast(receiver);
            if (result == FFResult.Success)
            {
                // A looping cast only queues the replay; it does not restart the cooldown, take
                // new position snapshots or fire the cast event.
                if (IsLooping)
                {
                    Loop(receiver);
                }
                else
                {
                    Receiver = receiver;

                    // Positions and rotations are captured once per cast, so later movement of
                    // either actor does not change these values.
                    CasterPosition = _caster.GetActorPosition();
                    CasterRotation = _caster.GetActorRotation();
                    ReceiverPosition = receiver.GetActorPosition();
                    ReceiverRotation = receiver.GetActorRotation();

                    // 重置冷却
                    _coolTimer.Redefine(CoolTime);

                    // 重置持续时间
                    _effectiveTimer.Reset();

                    // 重置
                    _prepareEffects.Clear();
                    // 重置控制
                    using (var iterator = _conditionMap.GetEnumerator())
                    {
                        while (iterator.MoveNext())
                        {
                            var condition = iterator.Current.Value;
                            if (condition != null)
                            {
                                condition.Clear();
                            }
                        }
                    }

                    // 通知施法者开始施法
                    _caster.OnSkillCast(this);
                    _AddRageWhenCastSkill();
                    using (var evt = CastSkillEvent.Create(_caster.GetID(), Receiver.GetID(), this))
                    {
                        Singleton<Client.StageEventManager>.Instance.FireEvent(evt, Client.StageEventManager.Usage.Immediate);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A condition id with no entry counts as passed.
        /// </summary>
        public bool CheckCondition(int id, int conditionId)
        {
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

        public void CalculateCondition(CheckConditionEffectData effectData, ISkillCaster caster)
        {
            if (_conditionMap.ContainsKey(effectData.ConditionID))
            {
                SkillCondition condition = _conditionMap[effectData.ConditionID];
                condition.Calculate(caster, this, effectData);
            }
        }

        // 0:不可被打断 BIT0:走路 BIT1:翻滚 BIT2:攻击 BIT3:技能
        private int _GetInterruptType()
        {
            // Picks the interrupt mask for the current phase of the block, using T0 and T1 offset
            // by the block start. Example: with T0 0.2, T1 0.5 and a block start of 1.0, a timer
            // of 1.3 falls in the T0 to T1 phase.
            if (_playingSkillBlock != null)
            {
                if (_effectiveTimer.Current > (_playingSkillBlock.T1 + LastSkillBlockEndTime))
                {
                    return _playingSkillBlock.T1_TE_InterruptType; //T1后 ~ 
                }
                else if (_effectiveTimer.Current > (_playingSkillBlock.T0 + LastSkillBlockEndTime))
                {
                    return _playingSkillBlock.T0_T1_InterruptType; //T0 ~ T1
                }
                else
                {
                    return _playingSkillBlock.TS_T0_InterruptType; //TS ~ T0
                }
            }

            return 0;
        }

        /// <summary>
        /// Interruption is always allowed once the skill is not active. While it is active,
        /// StopMove and Rooted are always refused, and the other events need their bit in the mask
        /// for the current phase.
        /// </summary>
        public bool CanInterrupt(Client.Character.CharacterFSMEventType eventType)
        {
            if (IsEffecting)
            {
                int type = _GetInterruptType();
                switch (eventType)
                {
                    case Client.Character.CharacterFSMEventType.Attack:
                        if ((type & (int)SkillInterruptType.Attack) != 0)
                        {
                            return true;
                        }
                        break;
                    case Client.Character.CharacterFSMEventType.CastSkill:
                        if ((type & (int)SkillInterruptType.UseSkill) != 0)
                        {
                            return true;
                        }
                        break;
                    case Client.Character.CharacterFSMEventType.Roll:
                        if ((type & (int)SkillInterruptType.Roll) != 0)
                        {
                            return true;
                        }
                        break;
                    case Client.Character.CharacterFSMEventType.Move:
                        if ((type & (int)SkillInterruptType.Move) != 0)
                        {
                            return true;
                        }
                        break;
                    case Client.Character.CharacterFSMEventType.StopMove:
                        break;
                    case Client.Character.CharacterFSMEventType.Rooted:
                        break;
                }
                return false;
            }
            return true;
        }

        public void Cool()
        {
            _coolTimer.Redefine(CoolTime);
        }

        /// <summary>
        /// Starts the cooldown part-way, so that StartCoolTime of scaled time remains. Example: a
        /// base of 10 and a speed of 2 give a CoolTime of 5; with a StartCoolTime of 4 the timer
        /// advances 5 - 2 = 3, leaving 2.
        /// </summary>
        public void SetStartCoolTime()
        {
            _coolTimer.Redefine(CoolTime);
            if (!ExtendedFloat.IsZero(_caster.GetSkillCoolSpeed()))
            {
                _coolTimer.Increase(CoolTime - (_data.StartCoolTime / _caster.GetSkillCoolSpeed()));
            }
            else
            {
                _coolTimer.Increase(_data.CoolTime - _data.StartCoolTime);
            }
        }

        /// <summary>
        /// The caster is told the skill was interrupted before the state is cleared; the natural
        /// end in CheckPlayingSkillBlock passes false instead.
        /// </summary>
        public bool Interrupt()
        {
            if (IsEffecting)
            {
                _caster.OnSkillFinished(this, true);
                Clear();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resets all per-cast state, so the next cast or tick starts the block search from the
        /// first block. The cooldown and the condition map are left as they are.
        /// </summary>
        private void Clear()
        {
            _effectiveTimer.Exceed();

            _prepareEffects.Clear();

            _currentBlockIndex = -1;
            _playingSkillBlock = null;
            _currentBlockEndTime = 0f;
            LastSkillBlockEndTime = 0f;

            _weaknessHappen = false;

            // 干掉所有连锁技能
            _lastLoopTime = 0f;
            _nextLoopReceiver = null;

            // 重置技能事件block
            _RebuildSkillEventBlocks();

            // 中断进度条
            if (_data.HasProgressBar && _caster is Client.Character.Character)
            {
                _showingProgressBar = false;
                Singleton<FightUIManager>.Instance.InterruptSkillProgress((Client.Character.Character)_caster);
            }
        }

        public void ResetCoolTime()
        {
            _coolTimer.Exceed();
        }

        /// <summary>
        /// 计时器
        /// deltaTime -> seconds
        /// </summary>
        /// <param name="deltaTime"></param>
        public void Tick(float deltaTime)
        {
            if (IsEffecting)
            {
                _TickEffective(deltaTime);
            }

            _TickEvents();

            if (IsCooling)
            {
                _TickCool(deltaTime);
            }
        }

        private void _TickEffective(float deltaTime)
        {
            // The scales multiply. Example: an attack speed of 1.2 and a cast speed of 1.5 advance
            // the timer by 1.8 times deltaTime.
            float speedScale = 1f;
            if (IsUseAttackSpeed)
            {
                speedScale *= _caster.GetSkillAttackSpeed();
            }
            if (IsUseCastSpeed)
            {
                speedScale *= _caster.GetSkillCastSpeed();
            }
            _effectiveTimer.Increase(speedScale * deltaTime);

            _TickWeakness();

            _TickProgressBar();

            // The first pass fires effects that became due in the current block. If a new block
            // started, the second pass fires its effects that are already due, such as those at
            // start time 0, on the same tick.
            _ProcessEffective();

            // 播放blocks
            if (CheckPlayingSkillBlock())
            {
                _ProcessEffective();
            }
        }

        private void _TickEvents()
        {
            _ProcessEvents();
        }

        /// <summary>
        /// 弱点计算
        /// </summary>
        private void _TickWeakness()
        {
            // Rolled at most once per cast, when the whole-skill timer first reaches
            // WeaknessStartTime; only a Character caster can be made weak.
            if (_data.WeaknessChance > 0.0f)
            {
                if (!_weaknessHappen)
                {
                    if (_effectiveTimer.Current >= _data.WeaknessStartTime)
                    {
                        _weaknessHappen = true;

                        float random = Singleton<FightRandomMan>.Instance.RandomSingle();
                        if (random <= _data.WeaknessChance)
                        {
                            var character = _caster as Client.Character.Character;
                            if (character != null)
                            {
                                character.SetWeakness(_data.WeaknessElapseTime);
                            }
                        }
                    }
                }
            }
        }

        // 进度条
        private void _TickProgressBar()
        {
            if (_data.HasProgressBar)
            {
                if (!_showingProgressBar)
                {
                    // The bar is shown for the configured window length on the first tick inside
                    // that window, and only if the caster is a Character.
                    if (_effectiveTimer.Current >= _data.ProgressBarStartTime && _effectiveTimer.Current < _data.ProgressBarEndTime)
                    {
                        var character = _caster as Client.Character.Character;
                        if (character != null)
                        {
                            _showingProgressBar = true;
                            Singleton<FightUIManager>.Instance.ShowSkillProgress(character, _data.ProgressBarEndTime - _data.ProgressBarStartTime, _data.ProgressBarAttachBone, _data.ProgressBarOffset);
                        }
                    }
                }
            }
        }

        private void _TickCool(float deltaTime)
        {
            // Advances by the stage's frame delta, not by the deltaTime argument.
            _coolTimer.Increase(StageManager.Instance.deltaTime);
        }

        /// <summary>
        /// 执行当前技能effect
        /// </summary>
        private void _ProcessEffective()
        {
            // Effect start times are relative to the current block, so the block start is
            // subtracted. Example: at a timer of 1.4 in a block starting at 1.0, effects at 0.0
            // and 0.3 run and one at 0.5 waits.
            float pastTime = _effectiveTimer.Current - LastSkillBlockEndTime;
            _currentProcessingEffects.Clear();
            while (_prepareEffects.Count > 0)
            {
                EffectData effect = _prepareEffects.First.Value;
                if (effect.StartTime > pastTime)
                {
                    break;
                }
                _prepareEffects.RemoveFirst();
                _currentProcessingEffects.AddLast(effect);
            }

            while (_currentProcessingEffects.Count > 0)
            {
                EffectData effect = _currentProcessingEffects.First.Value;
                _currentProcessingEffects.RemoveFirst();
                SkillUtil.ProcessEffect(this, _caster, Receiver, effect, true);
            }
        }

        private void _ProcessEvents()
        {
            _currentProcessingEventEffects.Clear();

            // Each queued list is copied, then disposed back to the pool before its effects run,
            // so only the copies in _currentProcessingEventEffects are used afterwards.
            for (int i = 0; i < _prepareEventEffects.Count; i++)
            {
                var receiver = _prepareEventEffects[i].Key;
                for (int j = 0; j < _prepareEventEffects[i].Value.Count; j++)
                {
                    _currentProcessingEventEffects.AddLast(_prepareEventEffects[i].Value[j]);
                }
                _prepareEventEffects[i].Value.Dispose();

                while (_currentProcessingEventEffects.Count > 0)
                {
                    EffectData effect = _currentProcessingEventEffects.First.Value;
                    _currentProcessingEventEffects.RemoveFirst();
                    SkillUtil.ProcessEffect(this, _caster, receiver, effect, false);
                }
            }
            _prepareEventEffects.Clear();
        }

        #region 创建支持

        /// <summary>
        /// Each condition is cloned so that this skill keeps its own condition state; Clear then
        /// puts the runtime fields in their idle state.
        /// </summary>
        private void _Rebuild()
        {
            _coolTimer.Exceed();

            _conditionMap.Clear();
            for (int i = 0; i < _data.data.Conditions.Count; i++)
            {
                _conditionMap[_data.data.Conditions[i].ID] = (SkillCondition)_data.data.Conditions[i].Clone();
            }

            Clear();
        }

        private void _RebuildSkillEventBlocks()
        {
            if (_data != null)
            {
                for (int i = 0; i < _data.SkillEventBlocks.Count; i++)
                {
                    _data.SkillEventBlocks[i].Rebuild();
                }
            }
        }

        /// <summary>
        /// 施法结束(spawn)后增加怒气
        /// 翻滚不会增加怒气
        /// </summary>
        private void _AddRageWhenCastSkill()
        {
            // 增怒气
            var hero = _caster as Client.Character.Hero;
            // Rage is added only for a Hero caster, when the skill is not a roll and the host
            // player is fighting. The amount is the skill's DamageRage times the hero's rage gain
            // rate; it is called on each new cast and on each loop replay.
            if (hero != null && !Data.IsRollSkill && Client.Character.PlayerManager.Instance.GetHostPlayer().IsFighting)
            {
                hero.AddRage(Data.DamageRage * (float)hero.GetAttributeValue(RealAttributeType.REAL_RAGE_GAINED_RATE));
            }
        }

        #endregion
    }
}
