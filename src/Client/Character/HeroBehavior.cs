/*
 * Runs a hero's automatic fight behaviour on the client. HeroBehavior holds the per-hero AI state:
 * the current and previous enemy, the selected skill, per-skill finish times and a behaviour tree
 * ticked each frame. Its public movement and talk helpers pack arguments into a HeroBevInputData
 * and pass them to a virtual Input, which does nothing here. The terminal behaviour-tree nodes
 * below get a HeroBehavior through SetBehavior, which must be called before they run because they
 * dereference it unchecked. The nodes pass work to each other through that shared state: searches
 * set CurrentEnemy, SelectSkill sets SelectSkill, MoveToEnemy approaches the enemy and AttackEnemy
 * casts and then clears the selection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using CALTAVIA;
using CALTAVIA.FFFight;
using CALTAVIA.Fight;
using Metadata;
using Unique;
using Unique.StageUnits;
using Client.StageUnits;
using System.Linq;
using FFRotation = CALTAVIA.FFRotation1;


namespace Client.Character
{
    public class HeroBehavior
    {
        /// <summary>
        /// Returns the behaviour's own long-lived instance, not any of the short-lived objects that
        /// the helper methods create for each call.
        /// </summary>
        public HeroBevInputData InputData
        {
            get { return _inputData; }
        }

        /// <summary>
        /// Every input helper below ends here, so in this base class they all have no effect. The
        /// data object is disposed as soon as the call returns, so an override must copy any field
        /// it needs rather than keep the reference.
        /// </summary>
        public virtual void Input(HeroBevInputType inputType, HeroBevInputData data)
        {

        }

        public virtual void ClearInput()
        {

        }

        /// <summary>
        /// Field mapping used by overrides: intData holds the stage id, vector3Data the destination
        /// and floatData the stop distance.
        /// </summary>
        public void MoveToAndNotify(int stageID, FFVector3 pos, float stopDistance = 0.0f)
        {
            using (var data = HeroBevInputData.Create())
            {
                data.intData = stageID;
                data.vector3Data = pos;
                data.floatData = stopDistance;
                Input(HeroBevInputType.MoveToAndNotify, data);
            }
        }

        /// <summary>
        /// Uses the plain MoveTo input type, but sets changeRot and stopRot so the receiver can
        /// also apply a final facing once it arrives.
        /// </summary>
        public void MoveToAndRotate(int stageID, FFVector3 pos, FFVector3 stopRot, float stopDistance = 0.0f)
        {
            using (var data = HeroBevInputData.Create())
            {
                data.intData = stageID;
                data.vector3Data = pos;
                data.floatData = stopDistance;
                data.changeRot = true;
                data.stopRot = stopRot;
                Input(HeroBevInputType.MoveTo, data);
            }
        }

        /// <summary>
        /// Sets only the position (through the Create overload) and the stop distance; no stage id
        /// or rotation is passed.
        /// </summary>
        public void MoveTo(FFVector3 pos, float stopDistance = 0.0f)
        {
            using (var data = HeroBevInputData.Create(pos))
            {
                data.floatData = stopDistance;
                Input(HeroBevInputType.MoveTo, data);
            }
        }

        public void StartMoveByDirection(FFVector3 dir)
        {
            using (var data = HeroBevInputData.Create(dir))
            {
                Input(HeroBevInputType.StartMoveByDirection, data);
            }
        }

        public void SetMoveDirection(FFVector3 dir)
        {
            using (var data = HeroBevInputData.Create(dir))
            {
                Input(HeroBevInputType.SetMoveDirection, data);
            }
        }

        /// <summary>
        /// Carries no data, so an override of Input must accept null for this input type.
        /// </summary>
        public void StopMoveByDirection()
        {
            Input(HeroBevInputType.StopMoveByDirection, null);
        }

        public void StartNormalAttack()
        {
            Input(HeroBevInputType.StartNormalAttack, null);
        }

        /// <summary>
        /// With no NPC the input is still sent, with null data, so Input must handle both forms of
        /// StartTalking.
        /// </summary>
        public void StartTalking(Character npc)
        {
            if (npc != null)
            {
                using (var data = HeroBevInputData.Create(npc.Position))
                {
                    Input(HeroBevInputType.StartTalking, data);
                }
            }
            else
            {
                Input(HeroBevInputType.StartTalking, null);
            }
        }

        public void StopTalking()
        {
            Input(HeroBevInputType.StopTalking, null);
        }

        /// <summary>
        /// Queues the cast through Input; the CastSkill overloads that take a Character or an
        /// ObjectData cast at once instead.
        /// </summary>
        public void CastSkill(int skillID)
        {
            using (var data = HeroBevInputData.Create(skillID))
            {
                Input(HeroBevInputType.CastSkill, data);
            }
        }

        public void CastSkill(int skillID, int targetID)
        {
            using (var data = HeroBevInputData.Create(skillID))
            {
                // The target id travels in extraIntData, next to the skill id set by Create.
                data.extraIntData = targetID;
                Input(HeroBevInputType.CastSkill, data);
            }
        }

        /// <summary>
        /// The base behaviour never reports an active move; overrides give the real state.
        /// </summary>
        public virtual bool IsMoveToAndNotify()
        {
            return false;
        }

        public virtual bool IsMoveByDirection()
        {
            return false;
        }

        public ObjectData CurrentEnemy
        {
            get { return _currentEnemy; }
        }

        public int SelectSkill
        {
            get
            {
                return _selectSkill;
            }
        }

        public BevTree BevTree
        {
            get { return _bevTree; }
        }

        public Hero Host
        {
            get { return _host; }
        }

        public bool LastSkillIsAttack
        {
            get { return _lastSkillIsAttack; }
        }

        public CALTAVIA.FFFight.NavigationAgent CurrentNavigationAgent { get; set; }
        /// <summary>
        /// Static, so every hero shares it: skills count as hidden while the stage clock is before
        /// _hideSkillEndTime, which only subclasses can set.
        /// </summary>
        public static bool NeedHideSkill
        {
            get { return StageManager.Instance.time < _hideSkillEndTime; }
        }
        protected static float _hideSkillEndTime = 0.0f;
        /// <summary>
        /// Shared scratch object used by the searches here and in SearchEnemy. Its contents are
        /// valid only until the next search overwrites them.
        /// </summary>
        public static ObjectData TempObjectData = new ObjectData();

        /// <summary>
        /// Runs once per type, not per hero, so the subscription is made once however many
        /// behaviours exist.
        /// </summary>
        static HeroBehavior()
        {
            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.CastSkill, _OnSkillCasted);
        }
        protected Hero _host;
        protected HeroBevInputData _inputData = new HeroBevInputData();
        protected BevTree _bevTree = new BevTree();
        /// <summary>
        /// _currentEnemy and _lastEnemy are filled with Assign and Clear and never replaced, so a
        /// reference obtained from CurrentEnemy or GetEffectiveEnemy changes whenever the enemy
        /// changes.
        /// </summary>
        protected ObjectData _currentEnemy = new ObjectData();
        protected ObjectData _lastEnemy = new ObjectData();
        /// <summary>
        /// Zero means the normal attack or no pending skill; a positive value is a specific skill
        /// id. SetSelectSkill and ClearSelectSkill keep this in step with _lastSkillIsAttack.
        /// </summary>
        protected int _selectSkill = 0;
        /// <summary>
        /// Maps a skill id to the stage time at which it last finished. SelectSkill uses these
        /// times to space out normal-attack sections.
        /// </summary>
        protected Dictionary<int, float> _skillFinishedTime = new Dictionary<int, float>();
        private bool _lastSkillIsAttack = false;
        public event Action OnConfigChanged = null;

        public HeroBehavior(Hero hero)
        {
            _host = hero;
        }

        public void FightConfigChanged()
        {
            if (OnConfigChanged != null) OnConfigChanged();
        }

        /// <summary>
        /// Resets the tree and forgets both enemies, but leaves the selected skill and the finish
        /// times alone, unlike Reset.
        /// </summary>
        public virtual void Destroy()
        {
            if (_bevTree != null) _bevTree.Reset();
            ResetTarget();
        }

        public void ResetTarget()
        {
            _currentEnemy.Clear();
            _lastEnemy.Clear();
        }

        /// <summary>
        /// Clears the selected skill and the current enemy. Because that goes through
        /// ChangeCurrentEnemy, the old target survives in _lastEnemy. Skill finish times and the
        /// attack flag are cleared too.
        /// </summary>
        public virtual void Reset(bool clearMoveToInput = true)
        {
            if (_bevTree != null) _bevTree.Reset();
            _ClearAttackState();
            ResetSkillFinishTime();
        }

        /// <summary>
        /// Reset runs after the swap, so the finish times and target of the previous hero do not
        /// carry over.
        /// </summary>
        public void SetHost(Hero p)
        {
            _host = p;
            Reset();
        }

        public Player GetPlayer()
        {
            return Host.GetOwnerPlayer();
        }

        public Hero GetCurrentLeader()
        {
            return Host.GetOwnerPlayer().CurrentLeader;
        }

        public virtual void CastSkillSucceed()
        {
            ClearSelectSkill();
        }

        /// <summary>
        /// Keeps the previous valid enemy as a fallback. Example: with current A, changing to B
        /// gives last A and current B. Changing to null then gives last B and current cleared. A
        /// second null keeps last B, because an invalid current is never copied.
        /// </summary>
        public virtual void ChangeCurrentEnemy(ObjectData data)
        {
            if (!_currentEnemy.IsInvaild()) _lastEnemy.Assign(_currentEnemy);
            if (data == null) _currentEnemy.Clear();
            else _currentEnemy.Assign(data);
        }

        /// <summary>
        /// Has a side effect: when the enemy can no longer be targeted, it is cleared here, which
        /// also moves it into _lastEnemy. Callers that only want to look should use
        /// GetActiveBattleStageUnit instead.
        /// </summary>
        public BattleStageUnit GetCurrentEnemyUnit()
        {
            BattleStageUnit unit = GetActiveBattleStageUnit(CurrentEnemy);
            if (unit == null)
            {
                ChangeCurrentEnemy(null);
                return null;
            }
            return unit;
        }

        /// <summary>
        /// Returns null for invalid data, for a unit that is missing or not a BattleStageUnit, and
        /// for a character that is missing, inactive or untargetable.
        /// </summary>
        protected BattleStageUnit GetActiveBattleStageUnit(ObjectData data)
        {
            if (data.IsInvaild()) return null;
            BattleStageUnit unit = StageUnitManager.Instance.GetStageUnit(data) as BattleStageUnit;
            if (unit == null || unit.Character == null || !unit.Character.IsActive() || !unit.Character.Targetable)
            {
                return null;
            }
            return unit;
        }

        /// <summary>
        /// Falls back to the previous enemy when none is current, so the result can be an invalid
        /// object when both are cleared.
        /// </summary>
        public ObjectData GetEffectiveEnemy()
        {
            if (_currentEnemy.IsInvaild()) return _lastEnemy;
            return _currentEnemy;
        }

        /// <summary>
        /// Checks run in order: can the hero take input, is the ultimate ready, can the hero cast.
        /// The voice plays, and the current skill and FSM are interrupted, before the cast is
        /// tried, so both happen even if the cast then fails. Cooldown and ultimate bookkeeping on
        /// the hero and the player happen only on success.
        /// </summary>
        public bool CastUltiSkill()
        {
            if (_CanNotAcceptInput()) return false;
            if (!Host.IsUltiSkillReady() || !Host.CanCastSkill()) return false;

            FightAudioManager.Instance.PlayHeroVoice3D(_host, HeroVoiceType.Switch);
            int skillID = Host.GetUltiSkill();
            _InterruptCurrentState();
            if (_CastSkillAnyWay(skillID))
            {
                Host.UltiSkillCasted();

                Player ownerPlayer = Host.GetOwnerPlayer();
                ownerPlayer.ResetUltiSkillCoolTime();
                ownerPlayer.UltiSkillCasted();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The roll skill is cast on the host itself after turning it to face dir. If the cast is
        /// not a Success, the earlier rotation is put back, so a failed roll leaves the facing
        /// unchanged.
        /// </summary>
        public virtual bool Roll(FFVector3 dir)
        {
            FFRotation originRotation = _host.Rotation;
            _host.Rotation = FFRotation.LookAt(dir);
            FFResult ret = _host.CastSkill(_host.GetRollSkill(), _host);
            if (ret != FFResult.Success) _host.Rotation = originRotation;
            return ret == FFResult.Success;
        }

        public void SelectInteractiveUnit(ObjectData target)
        {
            if (_CanNotAcceptInput()) return;
            // Only transformable units can be interacted with. Movement is stopped before Interact
            // so the hero does not keep walking during the interaction.
            TransformableStageUnit unit = StageUnitManager.Instance.GetStageUnit(target) as TransformableStageUnit;
            if (unit != null)
            {
                Host.StopMove();
                unit.Interact(Host);
            }
        }

        public void SelectMonster(ObjectData enemy)
        {
            if (_CanNotAcceptInput()) return;
            ChangeCurrentEnemy(enemy);
        }

        /// <summary>
        /// A positive id is cast directly. An id of zero or less means the normal attack. If the
        /// effecting skill is a looping skill equal to section 0's normal attack, it is recast and
        /// a CastSkillEvent is fired immediately. Otherwise CastNormalAttack runs, its result is
        /// not checked, and the method returns true.
        /// </summary>
        public virtual bool CastSkill(int skill, Character target)
        {
            bool ret = true;
            if (skill > 0)
            {
                ret = Host.CastSkill(skill, target) == FFResult.Success;
            }
            else
            {
                Skill effectingSkill = Host.GetEffectingSkill();
                if (effectingSkill != null && effectingSkill.SkillCastType == SkillCastType.Loop && effectingSkill.ID == Host.GetNormalAttackSkill(0))
                {
                    ret = Host.CastSkill(effectingSkill.ID, target) == FFResult.Success;
                    if (ret)
                    {
                        using (var evt = CALTAVIA.Fight.CastSkillEvent.Create(Host.ID, target.ID, effectingSkill))
                        {
                            StageEventManager.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
                        }
                    }
                }
                else
                {
                    Host.CastNormalAttack(target);
                }
            }
            return ret;
        }

        /// <summary>
        /// With no current attack group, this falls back to a reachable search over monsters and
        /// heroes and may return null. Otherwise only active, targetable enemy-camp monsters whose
        /// group is in the attack group are gathered, and the nearest of them is returned.
        /// </summary>
        public Character FindNearrestEnemyInCurrentGroup()
        {
            TempObjectData.Clear();
            List<int> attackingGroup = AutoAttackMan.Instance.GetCurrentAttackMonsterGroup();
            if (attackingGroup == null || attackingGroup.Count == 0)
            {
                SearchTarget.SearchReachable(Host, SearchEnemy.EnemyTypes, EffectTargetType.Enemy, TempObjectData);
                return ActionHelper.GetCharacter(TempObjectData);
            }

            // The pooled list is given back when the using block ends, after GetNearestTarget has
            // picked its result.
            using (var charList = TempList<Character>.Alloc())
            {
                foreach (var item in StageUnitManager.Instance.GetStageUnits(UnitType.UnitTypeMonster))
                {
                    if (attackingGroup.Contains(item.Value.groupId))
                    {
                        Character c = (item.Value as BattleStageUnit).Character;
                        if (!c.IsActive() || !c.Targetable) continue;
                        if (EffectData.IsTarget(EffectTargetType.Enemy, Host.Camp, c.Camp))
                        {
                            charList.Add(c);
                        }
                    }
                }
                return SearchTarget.GetNearestTarget(Host, charList, true);
            }
        }

        public void Tick(float deltaTime)
        {
            // A missing, vanished or dead host stops both the subclass tick and the behaviour tree
            // for this frame.
            if (_host == null || _host.IsDisapper() || _host.HPIsZero()) return;
            _OnTick(deltaTime);
            if (_bevTree != null)
            {
                _bevTree.Tick(deltaTime);
            }
        }

        /// <summary>
        /// Overwrites any earlier entry, so only the latest finish time of each skill is kept.
        /// </summary>
        public void SkillFinished(int skillID)
        {
            _skillFinishedTime[skillID] = StageManager.Instance.time;
        }

        public float GetSkillFinishTime(int skillID)
        {
            // A skill that never finished reports float.MinValue. Adding a few seconds of wait
            // still leaves the value far in the past, so SelectSkill's gate opens at once.
            return _skillFinishedTime.GetEx(skillID, float.MinValue);
        }

        public void SetSelectSkill(int id)
        {
            // Only id 0, the normal attack, marks the last choice as an attack; SelectSkill reads
            // that flag to pick the attack section.
            _lastSkillIsAttack = (id == 0) ? true : false;
            _selectSkill = id;
        }

        protected bool _IsForceAutoFight()
        {
            if (StageManager.Instance.IsPVP()) return true;
            return false;
        }

        protected void _CastHealSkill()
        {
            Host.CastHealSkill();
        }

        /// <summary>
        /// Used while the effecting skill is moved by hand. When the skill's receiver is not a
        /// Character, the nearest enemy is searched and adopted as the target. If the target is out
        /// of range, the helper walks the host to 0.89 of the skill radius so it ends inside range
        /// (radius 5 gives 4.45), and the method returns early. Every other path stops an
        /// unfinished move.
        /// </summary>
        protected void _TickManuallyMoveSkill(float deltaTime, bool canMove = true)
        {
            if (canMove)
            {
                Skill skill = Host.GetEffectingSkill();
                if (skill != null && skill.IsManuallyMove)
                {
                    Character receiverObject = skill.Receiver as Character;
                    if (receiverObject == null) //receiver is searcher
                    {
                        SearchEnemy.Search(Host, TempObjectData);
                        if (!TempObjectData.IsInvaild())
                        {
                            ChangeCurrentEnemy(TempObjectData);
                            BattleStageUnit unit = GetCurrentEnemyUnit();
                            if (unit != null) receiverObject = unit.Character;
                        }
                    }

                    if (receiverObject != null)
                    {
                        if (!Host.TargetInSkillRange(skill, receiverObject))
                        {
                            // Created lazily and reused. New data is set only after the previous
                            // move finished, so a move in progress keeps its original target.
                            if (_moveHelper == null) _moveHelper = new MoveToAllocatedPos();
                            if (_moveHelper.Finished)
                            {
                                _moveHelper.SetData(Host, receiverObject, skill.Radius * 0.89f);
                                MoveToTargetStrategy strategy = StageManager.Instance.IsPVP() ? MoveToTargetStrategy.Navigation : MoveToTargetStrategy.Normal;
                                _moveHelper.Start(strategy);
                            }
                            // Tick returns the next point on the route; the host is steered along
                            // the direction from its position to that point.
                            FFVector3 pos = _moveHelper.Tick(deltaTime);
                            if (!_moveHelper.Finished)
                            {
                                Host.StartManuallyMove();
                                Host.SetManuallyMoveDirection(FFRotation.LookAt(pos - Host.Position));
                            }
                            else
                            {
                                _moveHelper.Stop();
                            }
                            return;
                        }
                    }
                }
            }
            if (_moveHelper != null && !_moveHelper.Finished) _moveHelper.Stop();
        }

        /// <summary>
        /// Interrupting the running skill and resetting the FSM lets a new cast, such as the
        /// ultimate, start without waiting for the current action to end.
        /// </summary>
        private void _InterruptCurrentState()
        {
            Skill skill = Host.GetEffectingSkill();
            if (skill != null)
            {
                skill.Interrupt();
            }
            Host.ResetFSM();
        }

        /// <summary>
        /// Rejects invalid data, and characters that are missing, inactive or untargetable, before
        /// delegating to the Character overload.
        /// </summary>
        public bool CastSkill(int skill, ObjectData target)
        {
            if (target.IsInvaild()) return false;
            Character tmp = ActionHelper.GetCharacter(target);
            if (tmp == null || !tmp.IsActive() || !tmp.Targetable) return false;
            return CastSkill(skill, tmp);
        }

        /// <summary>
        /// Tries targets in order: the host for self-target skills, the explicit targetID if that
        /// character exists (its result is returned with no further fallback), the current enemy,
        /// then a freshly searched enemy, which becomes current on success. The host is used last
        /// only when the skill has an AOE area.
        /// </summary>
        protected bool _CastSkillAnyWay(int skillID, int targetID = 0)
        {
            Skill skill = Host.GetSkillProcessor().GetSkill(skillID);
            if (skill == null)
            {
                LogMan.Warning("no skill {0}", skillID);
                return false;
            }
            if (skill.TargetType == (int)EffectTargetType.Self) return CastSkill(skillID, Host);

            if (targetID != 0)
            {
                Character c = Character.GetCharacter(targetID);
                if (c != null)
                {
                    return CastSkill(skill.ID, c);
                }
            }

            if (!CurrentEnemy.IsInvaild())
            {
                if (CastSkill(skill.ID, CurrentEnemy)) return true;
            }
            SearchEnemy.Search(Host, TempObjectData);
            if (!TempObjectData.IsInvaild())
            {
                if (CastSkill(skill.ID, TempObjectData))
                {
                    ChangeCurrentEnemy(TempObjectData);
                    return true;
                }
            }
            if (skill.AoeAreaType == EffectAreaType.None) return false;
            return CastSkill(skill.ID, Host);
        }

        protected void ResetSkillFinishTime()
        {
            // Without a host nothing is cleared, so the old finish times stay until a host is set.
            if (_host == null) return;

            _skillFinishedTime.Clear();
            _lastSkillIsAttack = false;
        }

        private static void _OnSkillCasted(StageEvent args)
        {
        }
        protected virtual void _OnTick(float deltaTime)
        {
        }
        protected void _ClearAttackState()
        {
            ClearSelectSkill();
            ChangeCurrentEnemy(null);
        }
        protected void ClearSelectSkill()
        {
            _selectSkill = 0;
        }
        private bool _CanNotAcceptInput()
        {
            // Input is refused while there is no host, the AI or the unit is not ticking, or HP is
            // zero.
            if (_host == null || !_host.IsAITicking() || !_host.IsTicking() || _host.HPIsZero()) return true;
            return false;
        }
        private MoveToAllocatedPos _moveHelper = null;
    }


    /**************************************************************************
     * behavior tree node
     * ********************************************************************* */

    class RunAwayFromEnemyIfNeed : BevNodeTerminal
    {
        /// <summary>
        /// Must be called before the node enters, since _DoEnter reads the host configuration
        /// through _behavior.
        /// </summary>
        public void SetBehavior(HeroBehavior content, MoveToTargetStrategy strategy = MoveToTargetStrategy.Navigation)
        {
            _behavior = content;
            _strategy = strategy;
        }
        /// <summary>
        /// Reads the check interval (PVP or normal), the squared distance that starts a retreat,
        /// the plain stop distance, and the longest run, which adds one interval. Example:
        /// attack_distance_min 2 gives a start threshold of 4. Without hero data the field defaults
        /// apply. A fresh move processor is created on each entry.
        /// </summary>
        protected override void _DoEnter()
        {
            Metadata.ConfFight.Hero cfg = Config.fight.hero;
            _checkInterval = StageManager.Instance.IsPVP() ? cfg.checkEnemyDistanceInterval_PVP : cfg.checkEnemyDistanceInterval;
            if (_behavior.Host.Data != null)
            {
                _beginMoveDistanceSqr = _behavior.Host.Data.Conf.attack_distance_min;
                _beginMoveDistanceSqr *= _beginMoveDistanceSqr;

                _stopDistance = _behavior.Host.Data.Conf.attack_distance_max;

                _longestTime = _behavior.Host.Data.Conf.run_away_from_enemy_longest_time + _checkInterval;
            }
            _moveProcesser = MoveToAllocatedPos.Create();
        }
        protected override void _DoExit(BevRunningStatus status)
        {
            if (_moveProcesser != null) _moveProcesser.Dispose();
        }
        /// <summary>
        /// Acts only after the check interval has passed since the last completed check; otherwise
        /// it finishes at once. While a retreat is stepping, _prevCheckTime is not updated, so the
        /// elapsed time measures the whole run. Example: interval 0.5 and run time 3 stop the
        /// retreat 3.5 s after the last check.
        /// </summary>
        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            if (StageManager.Instance.time > (_prevCheckTime + _checkInterval))
            {
                BattleStageUnit target = _behavior.GetCurrentEnemyUnit();
                if (target != null)
                {
                    FFVector3 toEnemy = _behavior.Host.Position - target.GetPosition();
                    // Once a retreat has started, it continues even after the enemy is beyond the
                    // start threshold, until the stop distance is reached or time runs out.
                    if (_isRunAway || toEnemy.sqrMagnitude < _beginMoveDistanceSqr)
                    {
                        if (!_isRunAway)
                        {
                            _moveProcesser.SetData(_behavior.Host, target.Character, _stopDistance);
                            _moveProcesser.Start(_strategy);
                            _isRunAway = true;
                        }

                        // _stopDistance is stored unsquared, so it is squared here to compare with
                        // the squared offset.
                        if (toEnemy.sqrMagnitude < _stopDistance * _stopDistance)
                        {
                            FFVector3 posNextFrame = _moveProcesser.Tick(deltaTime);
                            if (!_moveProcesser.Finished && (StageManager.Instance.time - _prevCheckTime) < _longestTime)
                            {
                                using (var evt = MoveEvent.Create(MoveEvent.Mode.Step, posNextFrame - _behavior.Host.Position))
                                {
                                    _behavior.Host.InputFSMEvent(evt);
                                }
                                return BevRunningStatus.Executing;
                            }
                        }
                        // Reached when out of range, finished or out of time: the move ends and
                        // the next check may start a new retreat.
                        _moveProcesser.Stop();
                        _isRunAway = false;
                    }
                }
                _prevCheckTime = StageManager.Instance.time;
            }
            return BevRunningStatus.Finish;
        }
        /// <summary>
        /// These defaults are used only when the host has no data; _beginMoveDistanceSqr is already
        /// squared.
        /// </summary>
        private float _beginMoveDistanceSqr = 4.0f;
        private float _stopDistance = 9.0f;
        private bool _isRunAway = false;
        private float _longestTime = 4.0f;
        private HeroBehavior _behavior;
        private float _checkInterval;
        private float _prevCheckTime;
        private MoveToTargetStrategy _strategy;
        private MoveToAllocatedPos _moveProcesser;
    }


    class SearchEnemy : BevNodeTerminal
    {
        public void SetBehavior(HeroBehavior bev, bool ignoreViewRadius = false)
        {
            _behvior = bev;
            _ignoreViewRadius = ignoreViewRadius;
        }
        /// <summary>
        /// The unit types searched for enemies, shared with HeroBehavior's own searches.
        /// </summary>
        public static readonly UnitType[] EnemyTypes = { UnitType.UnitTypeMonster, UnitType.UnitTypeHero };
        public static void Search(Hero hero, ObjectData enemy)
        {
            SearchTarget.Search(hero, EnemyTypes, EffectTargetType.Enemy, enemy);
        }

        /// <summary>
        /// Writes the result into the shared TempObjectData and adopts it as the current enemy.
        /// While nothing is found the node reports Executing, so it searches again on the next
        /// tick.
        /// </summary>
        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            if (_ignoreViewRadius) SearchTarget.SearchReachable(_behvior.Host, EnemyTypes, EffectTargetType.Enemy, HeroBehavior.TempObjectData);
            else Search(_behvior.Host, HeroBehavior.TempObjectData);
            _behvior.ChangeCurrentEnemy(HeroBehavior.TempObjectData);
            if (_behvior.CurrentEnemy.IsInvaild())
            {
                return BevRunningStatus.Executing;
            }
            return BevRunningStatus.Finish;
        }
        private float _time;
        private HeroBehavior _behvior;
        private bool _ignoreViewRadius;
    }

    class MoveToEnemy : BevNodeTerminal
    {
        /// <summary>
        /// The strategy is passed to the move processor every time a new approach starts.
        /// </summary>
        public void SetBehavior(HeroBehavior bev, MoveToTargetStrategy strategy = MoveToTargetStrategy.Navigation)
        {
            _behavior = bev;
            _strategy = strategy;
        }
        /// <summary>
        /// Setting _skillID to -1 and clearing _target forces _DoExecute to recompute the stop
        /// distance on the first tick after entry.
        /// </summary>
        protected override void _DoEnter()
        {
            _skillID = -1;
            // Squared, because it is compared against the squared distance from
            // _GetSqrDistanceWithTarget.
            _pursuitDistance = Config.fight.hero.pursuitDistance * Config.fight.hero.pursuitDistance;
            _target = null;
            _moveProcesser = MoveToAllocatedPos.Create();
        }
        protected override void _DoExit(BevRunningStatus status)
        {
            if (_moveProcesser != null) _moveProcesser.Dispose();
        }
        /// <summary>
        /// Also records the selected skill in _skillID, which _DoExecute compares to notice a
        /// changed selection. Uses the next normal attack when no skill is selected, and 3.0 when
        /// the skill is unknown. Example: radius 4 and actor radius 0.5 give 4.46. If the host is
        /// farther than that, castSkillDistanceRatio replaces 0.99.
        /// </summary>
        private float _GetStopDistance()
        {
            _skillID = _behavior.SelectSkill;
            int skillId = _skillID;
            if (skillId <= 0)
            {
                skillId = _behavior.Host.GetNextNormalAttackSkill();
            }

            Skill skill = _behavior.Host.GetSkillProcessor().GetSkill(skillId);
            if (skill == null)
            {
                return 3.0f;
            }
            float distance = skill.Radius * 0.99f + _target.Character.GetActorRadius();
            if ((_behavior.Host.Position - _target.GetPosition()).magnitude > distance) distance = skill.Radius * Config.fight.hero.castSkillDistanceRatio + _target.Character.GetActorRadius();

            return distance;
        }
        /// <summary>
        /// The approach is recomputed when there is no target, the enemy has changed or the
        /// selected skill has changed. Inside the stop distance the node only turns toward the
        /// target and finishes when the turn time runs out. Otherwise it steps the host along the
        /// route each tick.
        /// </summary>
        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            bool needRecalPosition = _target == null;
            needRecalPosition = needRecalPosition || !_target.ObjectData.Equals(_behavior.CurrentEnemy);
            needRecalPosition = needRecalPosition || (_skillID != _behavior.SelectSkill);
            if (needRecalPosition)
            {
                _target = _behavior.GetCurrentEnemyUnit();
                if (_target == null)
                    return BevRunningStatus.Finish;
                _stopDistance = _GetStopDistance();
                if (_GetSqrDistanceWithTarget() < _stopDistance * _stopDistance)
                {
                    _inStopDistance = true;
                    _moveProcesser.Stop();
                    _rotateRemainTime = _behavior.Host.TweenRotationToTarget(_target.GetPosition());
                }
                else
                {
                    _moveProcesser.SetData(_behavior.Host, _target.Character, _stopDistance);
                    _moveProcesser.Start(_strategy);
                    _inStopDistance = false;
                }
            }

            if (_target.Character == null || !_target.Character.IsActive())
            {
                _behavior.ChangeCurrentEnemy(null);
                return BevRunningStatus.Finish;
            }
            if (!_inStopDistance)
            {
                // A target farther than the pursuit distance is dropped, which ends the chase and
                // clears the current enemy.
                if (_GetSqrDistanceWithTarget() > _pursuitDistance)
                {
                    _behavior.ChangeCurrentEnemy(null);
                    return BevRunningStatus.Finish;
                }
                FFVector3 posNextFrame = _moveProcesser.Tick(deltaTime);
                if (_moveProcesser.Finished)
                {
                    _inStopDistance = true;
                    _moveProcesser.Stop();
                    _rotateRemainTime = _behavior.Host.TweenRotationToTarget(_target.GetPosition());
                }
                else
                {
                    // The step is sent as a movement delta to the host's FSM instead of setting
                    // the position directly.
                    using (var evt = MoveEvent.Create(MoveEvent.Mode.Step, posNextFrame - _behavior.Host.Position))
                    {
                        _behavior.Host.InputFSMEvent(evt);
                    }
                }
            }
            else
            {
                _rotateRemainTime -= deltaTime;
                if (_rotateRemainTime < 0.0f)
                    return BevRunningStatus.Finish;
            }
            return BevRunningStatus.Executing;
        }
        /// <summary>
        /// Ignores height, so stop-distance and pursuit checks work on the ground plane.
        /// </summary>
        private float _GetSqrDistanceWithTarget()
        {
            FFVector3 self = _behavior.Host.Position;
            FFVector3 target = _target.GetPosition();
            return self.SqrDistanceWithoutHeight(target);
        }

        private float _pursuitDistance = 30 * 30;
        private int _skillID = 0;
        private HeroBehavior _behavior;
        private BattleStageUnit _target;
        private float _stopDistance;
        private bool _inStopDistance;
        private float _rotateRemainTime;
        private MoveToAllocatedPos _moveProcesser;
        private MoveToTargetStrategy _strategy;
    }

    class AttackEnemy : BevNodeTerminal
    {
        public void SetBehavior(HeroBehavior bev)
        {
            _behavior = bev;
        }
        /// <summary>
        /// An ultimate goes through CastUltiSkill, which picks its own target, and an eidolon skill
        /// goes through the player. Anything else, including 0 for the normal attack, casts on the
        /// current enemy. The selection is cleared only on success, so a failed skill stays
        /// selected for the next pass.
        /// </summary>
        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            BattleStageUnit target = _behavior.GetCurrentEnemyUnit();
            if (target == null)
            {
                return BevRunningStatus.Finish;
            }
            bool ret = false;
            int selectSkill = _behavior.SelectSkill;
            if (selectSkill > 0 && _behavior.Host.GetUltiSkill() == selectSkill)
            {
                ret = _behavior.CastUltiSkill();

            }
            else if (selectSkill > 0 && _behavior.Host.GetEidolonSkill() == selectSkill)
            {
                ret = _behavior.GetPlayer().CastEidolonSkill(target.Character);
            }
            else
            {
                ret = _behavior.CastSkill(selectSkill, target.Character);
            }

            if (ret) _behavior.CastSkillSucceed();
            return BevRunningStatus.Finish;
        }
        private HeroBehavior _behavior;
    }

    class RecordSkillFinishTime : BevNodeTerminal
    {
        public void SetBehavior(HeroBehavior content)
        {
            _behavior = content;
        }
        /// <summary>
        /// Captures the skill running on entry. On exit, whatever the status, that id is stamped
        /// with the current stage time.
        /// </summary>
        protected override void _DoEnter()
        {
            _skillID = _behavior.Host.GetEffectingSkillID();
        }
        protected override void _DoExit(BevRunningStatus status)
        {
            _behavior.SkillFinished(_skillID);
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            return BevRunningStatus.Finish;
        }

        private HeroBehavior _behavior;
        private int _skillID;
    }

    class SelectSkill : BevNodeTerminal
    {
        public void SetBehavior(HeroBehavior content, bool willSelectUltiSkill, bool selectEidolonSkill)
        {
            _behavior = content;
            _selectUltiSkill = willSelectUltiSkill;
            _selectEidolonSkill = selectEidolonSkill;
        }
        /// <summary>
        /// Sets the earliest time to choose a skill, which stays 0 (no wait) when config is
        /// missing. After an attack with no skill running, the section steps back and wraps: with 3
        /// sections, section 0 becomes 2. The wait is a random value between that section's min and
        /// max, added to its normal attack's finish time.
        /// </summary>
        protected override void _DoEnter()
        {
            _timeToCastSkill = 0.0f;
            int sectionIdx = _behavior.Host.AttackSection;
            if (sectionIdx == 0 && !_behavior.LastSkillIsAttack) return;
            if (_behavior.LastSkillIsAttack && _behavior.Host.GetEffectingSkill() == null)
            {
                sectionIdx--;
                if (sectionIdx < 0)
                {
                    sectionIdx += _behavior.Host.GetCharacterData().AttackSections.Length;
                }
            }
            ConfHero heroConf = _behavior.Host.Data.Conf;
            if (heroConf.attack_wait_time_max == null || heroConf.attack_wait_time_max.Length <= sectionIdx)
            {
                return;
            }
            if (heroConf.attack_wait_time_min == null || heroConf.attack_wait_time_min.Length <= sectionIdx)
            {
                return;
            }
            float minWaitTime = heroConf.attack_wait_time_min[sectionIdx];
            float maxWaitTime = heroConf.attack_wait_time_max[sectionIdx];
            float waitTime = FightRandomMan.Instance.RandomSingleRange(minWaitTime, maxWaitTime);
            int normalAttackSkillID = _behavior.Host.GetNormalAttackSkill(sectionIdx);
            _timeToCastSkill = _behavior.GetSkillFinishTime(normalAttackSkillID) + waitTime;
        }
        /// <summary>
        /// An avatar in auto-attack always picks the normal attack. Otherwise, once the wait has
        /// passed, the order is the ultimate if enabled and ready, then the eidolon skill if
        /// enabled and castable, then a weighted random skill.
        /// </summary>
        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            if (_behavior is AvatarHeroBehaviour)
            {
                AvatarHeroBehaviour avatarHeroBehaviour = _behavior as AvatarHeroBehaviour;
                if (avatarHeroBehaviour.GetFightStatus() == FightStatus.AutoAttack)
                {
                    _behavior.SetSelectSkill(0);
                    return BevRunningStatus.Finish;
                }
            }

            float currTime = StageManager.Instance.time;
            if (currTime < _timeToCastSkill) return BevRunningStatus.Executing;
            if ((_selectUltiSkill || FightTest.autoCastUltraSkill) && _behavior.Host.IsUltiSkillReady())
            {
                _behavior.SetSelectSkill(_behavior.Host.GetUltiSkill());
            }
            else if ((_selectEidolonSkill || FightTest.autoCastEidolon) && _behavior.Host.GetEidolonSkill() > 0 && _behavior.GetPlayer().CanCastEidolonSkill())
            {
                _behavior.SetSelectSkill(_behavior.Host.GetEidolonSkill());
            }
            else
            {
                _behavior.SetSelectSkill(_GetRandomSkill());
            }
            return BevRunningStatus.Finish;
        }
        /// <summary>
        /// Keeps only castable entries of the highest priority, with the normal attack as a
        /// baseline. Example: normal priority 1 and castable skills 3, 2, 3: the 2 is never added,
        /// and the later pass removes the normal attack, leaving the two priority-3 skills for the
        /// weighted pick. Returns 0 when the normal attack wins.
        /// </summary>
        private int _GetRandomSkill()
        {
            canCastSkill.Clear();
            Hero host = _behavior.Host;
            ConfSkillAI[] actionSkillAIs = host.GetActiveSkillAIConfs();
            int[] skillIDs = host.GetActiveSkills();
            int maxPriority = int.MinValue;
            int normalID = host.GetNextNormalAttackSkill();
            ConfSkillAI normalAttackAI = Config.Get<ConfSkillAI>(normalID, false) ?? CachedConfSkillAI.Create(normalID, 1);
            canCastSkill.Add(normalAttackAI);
            maxPriority = normalAttackAI.priority;
            for (int i = 0; i < actionSkillAIs.Length && i < actionSkillAIs.Length; ++i)
            {
                // An active skill without an AI config gets a cached default entry built from the
                // active skill id at the same index.
                ConfSkillAI skillAI = (actionSkillAIs[i] ?? CachedConfSkillAI.Create(skillIDs.GetItemEx(i), 2));
                if (_behavior.Host.CanCastSkill(skillAI))
                {
                    maxPriority = Math.Max(maxPriority, skillAI.priority);
                    if (skillAI.priority == maxPriority)
                        canCastSkill.Add(skillAI);
                }
            }
            for (int i = canCastSkill.Count - 1; i >= 0; --i)
            {
                if (canCastSkill[i].priority < maxPriority)
                {
                    canCastSkill[i].Dispose();
                    canCastSkill.RemoveAt(i);
                }
            }

            ConfSkillAI s = FightRandomMan.RandomSelectByWeight(canCastSkill, (e) => e.weight);
            // Compared by reference, because the normal attack entry is the exact object added
            // first. It must be read before the list entries are disposed below.
            int result = (object)s == (object)normalAttackAI ? 0 : s.skill_id;
            canCastSkill.ForEach((e) => e.Dispose());
            canCastSkill.Clear();
            return result;
        }
        private HeroBehavior _behavior;
        private bool _selectUltiSkill;
        private bool _selectEidolonSkill;
        private float _timeToCastSkill = 0.0f;
        private List<ConfSkillAI> canCastSkill = new List<ConfSkillAI>();
    }

    class InteractGadget : BevNodeTerminal
    {
        public void SetBehavior(HeroBehavior bev)
        {
            _behavior = bev;
        }
        /// <summary>
        /// The node is eligible only while the stage unit manager holds a gadget waiting for
        /// interaction.
        /// </summary>
        protected override bool _DoEvaluate()
        {
            return !StageUnitManager.Instance.GadgetToInteract.IsInvaild();
        }
        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            // May do nothing if the host cannot take input, yet the node still reports Finish.
            _behavior.SelectInteractiveUnit(StageUnitManager.Instance.GadgetToInteract);
            return BevRunningStatus.Finish;
        }
        private HeroBehavior _behavior;
    }
}
