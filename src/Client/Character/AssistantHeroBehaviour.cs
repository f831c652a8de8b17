/*
 * Drives a non-leader assistant hero in combat through a behaviour tree built once at
 * construction, plus a per-tick hook that retries buffered rolls and attempts healing when no
 * enemy is held. In normal fights the tree follows the leader's or avatar's target, teleports back
 * when out of range, withdraws at low HP, fights, or returns to its team slot. Forced auto fight
 * uses a flat search, select, move and attack sequence instead. The leaf classes share state with
 * the behaviour through CurrentEnemy, CurrentNavigationAgent, NoMoreAttack and LastWithDrawTime,
 * and each must receive its behaviour through SetBehavior before it runs.
 */
using CALTAVIA;
using System;
using Unique;
using Client.StageUnits;
using CALTAVIA.Fight;
using Metadata;
using UnityEngine;

namespace Client.Character
{
    public class AssistantHeroBehaviour : HeroBehavior
    {
        private float _timeToSearchEnemy;

        /// <summary>
        /// Window during which a roll the base class rejected is retried each tick; forcing it to
        /// the exceeded state cancels the retry.
        /// </summary>
        private Counter _rollCommandCachTimer = new Counter(Config.fight.assistantHero.rollCommandCacheTime);
        /// <summary>
        /// Direction of the pending roll, zeroed once a retry succeeds.
        /// </summary>
        private CALTAVIA.FFVector3 _cachedRollDir;
        /// <summary>
        /// Root of whichever tree _BuildBehaviourTree chose; it is handed to _bevTree, so it must
        /// be assigned before SetRoot.
        /// </summary>
        private BevNode _bevRoot;

        /// <summary>
        /// Stage time at which the last withdrawal began; WithDrawIfNeed reads it for its active
        /// window and cooldown, and Reset sets it to 0.
        /// </summary>
        public float LastWithDrawTime { get; set; }
        /// <summary>
        /// Set by UpdateEnemy when a target should be dropped while a skill is still being cast. It
        /// blocks the fight branch until the next UpdateEnemy tick or Reset clears it.
        /// </summary>
        public bool NoMoreAttack { get; set; }

        public AssistantHeroBehaviour(Hero hero)
            :base (hero)
        {
            // The tree shape is fixed here, so a later change in forced-auto-fight state does not
            // rebuild it.
            _BuildBehaviourTree(_IsForceAutoFight());
        }

        /// <summary>
        /// A failed roll from a non-leader is buffered rather than dropped, so a roll requested
        /// while rolling is refused still happens once it is allowed, if that is within
        /// rollCommandCacheTime. Leaders never buffer, and the return value reports only the
        /// immediate attempt.
        /// </summary>
        public override bool Roll(CALTAVIA.FFVector3 dir)
        {
            var a = base.Roll(dir);
            if(!a && _host.IsLeader() == false)
            {
                _rollCommandCachTimer.Reset();
                _cachedRollDir = dir;
            }

            return a;
        }

        public override void Reset(bool clearMoveToInput = true)
        {
            base.Reset(clearMoveToInput);
            // Exceeding the timer discards any buffered roll so it cannot fire after a reset.
            _rollCommandCachTimer.Exceed();

            // Without a host, the withdrawal stamp and NoMoreAttack keep their values.
            if (_host == null) return;

            LastWithDrawTime = 0;
            NoMoreAttack = false;
        }

        /// <summary>
        /// Gives the owning player's controlled hero, which the leaf nodes use as the reference for
        /// targets, stick input and withdrawal; returns null only when there is no host.
        /// </summary>
        public Hero GetAvatar()
        {
            if (_host == null)
                return null;
            return _host.GetOwnerPlayer().Avatar;
        }

        protected override void _OnTick(float deltaTime)
        {
            // Retries the buffered roll every tick until it succeeds or the window elapses; for
            // example, a 0.5 s window at 0.1 s ticks gives roughly five attempts.
            if (_rollCommandCachTimer.IsNotExceed())
            {
                _rollCommandCachTimer.Increase(deltaTime);
                if(base.Roll(_cachedRollDir))
                {
                    _rollCommandCachTimer.Exceed();
                    _cachedRollDir = CALTAVIA.FFVector3.zero;
                }
            }

            //作为demo的自动战斗需求
            if (CurrentEnemy.IsInvaild())
            {
                // Healing is attempted only while no valid enemy is held.
                _CastHealSkill();
            }

            _TickManuallyMoveSkill(deltaTime, true);
        }

        /// <summary>
        /// Chooses between the flat forced-auto tree and the leader-following tree, then installs
        /// the chosen root.
        /// </summary>
        private void _BuildBehaviourTree(bool isForceAutoFight)
        {
            if (isForceAutoFight)
                _CreatePVPBehavior();
            else
                _CreateNormalFightBehavior();

            _bevTree.SetRoot(_bevRoot);
        }

        /// <summary>
        /// The non-leader subtree hangs under a selector with no precondition of its own, so when
        /// the IsLeader gate fails, nothing in this tree acts.
        /// </summary>
        private void _CreateNormalFightBehavior()
        {
            _bevRoot = BevNodeSimpleFactory.CreatePrioritySelectorNode(null);
            _CreateNonLeaderBehavior(_bevRoot);
        }

        private void _CreatePVPBehavior()
        {
            var playType = CALTAVIA.Fight.StageManager.Instance.GetPlayType();
            var canCastEidolon = FightSettingMan.GetCastEidolonSkill(playType);
            // Skills are disabled only for the host player's own heroes in tower play. Eidolon
            // casting comes from the per-play-type fight setting.
            var canCastSkill = !DungeonPlayTypeUtility.IsTower(playType) || !(_host.GetOwnerPlayer() is HostPlayer);

            // The first child only records skill finish time while the hero cannot attack;
            // otherwise the sequence below is tried.
            _bevRoot = BevNodeSimpleFactory.CreatePrioritySelectorNode(null, null, "pvpRoot");

            //RecordSkillFinishTime
            BevNodeSimpleFactory.CreateTerminalNode<RecordSkillFinishTime>(_bevRoot, new BevNodePreconditionNOT(new CanAttack(this)))
                .SetBehavior(this);

            // Order matters: flee if needed, find a target, pick a skill for it, close the
            // distance, then attack. Moves here use no navigation path.
            var seq_search = BevNodeSimpleFactory.CreateSequenceNode_NoInterval(_bevRoot);
            BevNodeSimpleFactory.CreateTerminalNode<RunAwayFromEnemyIfNeed>(seq_search)
                .SetBehavior(this, MoveToTargetStrategy.NoNavigation);
            BevNodeSimpleFactory.CreateTerminalNode<SearchEnemy>(seq_search)
                .SetBehavior(this);
            BevNodeSimpleFactory.CreateTerminalNode<SelectSkill>(seq_search)
                .SetBehavior(this, canCastSkill, canCastEidolon);
            BevNodeSimpleFactory.CreateTerminalNode<MoveToEnemy>(seq_search)
                .SetBehavior(this, MoveToTargetStrategy.NoNavigation);
            BevNodeSimpleFactory.CreateTerminalNode<AttackEnemy>(seq_search)
                .SetBehavior(this);
        }

        private void _CreateNonLeaderBehavior(BevNode parent)
        {
            var conf = Config.fight.assistantHero;
            // GetAvatar is dereferenced below while building the stick-mirroring precondition, so
            // both player and avatar must exist at construction.
            Global.Assert(GetPlayer() != null && GetAvatar() != null);

            // Gated on the hero not being the leader. The parallel node runs UpdateEnemy next to
            // the action selector so targeting is refreshed while any action runs, and it finishes
            // when either child does.
            var parallel_main = BevNodeSimpleFactory.CreateParallelNode(parent, ParallelFinishCondition.Or, new BevNodePreconditionNOT(new IsLeader(this)), "nonleaderRoot");
            BevNodeSimpleFactory.CreateTerminalNode<UpdateEnemy>(parallel_main).SetBehavior(this);

            // Children are added in priority order: teleport back when out of leader range, mirror
            // the avatar's stick in hide-skill mode, withdraw at low HP, fight while an enemy is
            // held and attacks are allowed, walk to the team slot with no enemy, else idle.
            var root = BevNodeSimpleFactory.CreatePrioritySelectorNode(parallel_main, null, "root");

            //TransimtBackToLeader
            BevNodeSimpleFactory.CreateTerminalNode<TransimtBackToLeader>(root, new BevNodePreconditionNOT(new CheckInRangeWithLeader(this)))
                .SetBehavior(this);

            //ManuallyMoveControl
            BevNodeSimpleFactory.CreateTerminalNode<ManuallyMoveAssistantHero>(root, new BevNodePreconditionAND(new NeedHideSkill(this), new IsMoveByDirection(GetAvatar().Behavior)))
                .SetBehavior(this);

            //WithDrawIfNeed
            BevNodeSimpleFactory.CreateTerminalNode<WithDrawIfNeed>(root)
                .SetBehavior(this);

            //FightControl
            var node_fightControl = BevNodeSimpleFactory.CreatePrioritySelectorNode(root, new BevNodePreconditionAND(new HasEnemy(this), new BevNodePreconditionNOT(new NoMoreAttack(this))), "hasEnemy");
            // While attacking is not possible, the hero only records skill finish time instead of
            // entering the attack sequence.
            BevNodeSimpleFactory.CreateTerminalNode<RecordSkillFinishTime>(node_fightControl, new BevNodePreconditionNOT(new CanAttack(this)))
                .SetBehavior(this);
            // Same order as the forced-auto sequence but without a search step, since UpdateEnemy
            // supplies the target, and with navigation enabled.
            var seq_tryAttach = BevNodeSimpleFactory.CreateSequenceNode_NoInterval(node_fightControl);
            BevNodeSimpleFactory.CreateTerminalNode<RunAwayFromEnemyIfNeed>(seq_tryAttach)
                .SetBehavior(this, MoveToTargetStrategy.Navigation);
            // Passes false for both flags that the forced-auto tree derives from play type.
            BevNodeSimpleFactory.CreateTerminalNode<SelectSkill>(seq_tryAttach)
                .SetBehavior(this, false, false);
            BevNodeSimpleFactory.CreateTerminalNode<MoveToEnemy>(seq_tryAttach)
                .SetBehavior(this, MoveToTargetStrategy.Navigation);
            BevNodeSimpleFactory.CreateTerminalNode<AttackEnemy>(seq_tryAttach)
                .SetBehavior(this);

            //MoveToRightPosition
            var node_noEnemy = BevNodeSimpleFactory.CreatePrioritySelectorNode(root, new BevNodePreconditionNOT(new HasEnemy(this)), "noEnemyRoot");
            // When MoveToLeader's evaluate declines, selection falls through to Idle.
            BevNodeSimpleFactory.CreateTerminalNode<MoveToLeader>(node_noEnemy).SetBehavior(this);

            //Idle
            BevNodeSimpleFactory.CreateTerminalNode<Idle>(root);
        }
    }

    /// <summary>
    /// Walks the hero to its formation slot around the leader with a dynamic-target navigation
    /// agent retargeted each tick. It starts only when someone moved and the distance to the leader
    /// is outside the TeamPosData range. Once started, it runs until the agent completes and
    /// neither leader nor slot moves. A speed-up buff is added when the slot is far and removed on
    /// exit.
    /// </summary>
    class MoveToLeader : BevNodeTerminal
    {
        private AssistantHeroBehaviour _content;

        private CALTAVIA.FFFight.NavigationAgent agent;
        private bool _speedUpBuffAdded = false;
        private bool _started = false;
        /// <summary>
        /// targetIsDynamic lets UpdateTargetPos move the goal each tick, with a stop distance of
        /// 0.2.
        /// </summary>
        private CALTAVIA.FFFight.NavigationAgent.Policy _policy = new CALTAVIA.FFFight.NavigationAgent.Policy() { targetIsDynamic = true, stopDistance = 0.2f };
        /// <summary>
        /// Squared once so SpeedUpIfNeed can compare against sqrMagnitude without a square root;
        /// for example, a speed-up distance of 5 gives 25.
        /// </summary>
        static private float _SpeedUpDistanceSqr = Config.fight.assistantHero.speedUpDistance * Config.fight.assistantHero.speedUpDistance;

        private FFVector3 _lastLeaderPosition;
        private FFVector3 _lastPosInTeam;
        private FFVector3 _lastPosition;
        private bool _isLeaderMoving = true;

        public void SetBehavior(AssistantHeroBehaviour content)
        {
            _content = content;
        }

        protected override bool _DoEvaluate()
        {
            // The first evaluation seeds the snapshots so LeaderPosChanged and MyPositionChanged
            // have a baseline.
            if (!_started)
            {
                _lastLeaderPosition = GetLeaderPosition();
                _lastPosInTeam = GetTeamPostion(true);
                _lastPosition = GetPosition();
                _started = true;
            }
            // A live agent means a walk is in progress, so the node keeps claiming priority until
            // _DoExit frees it.
            if (agent != null)
                return true;
            if (NeedMove())
                return true;
            return false;
        }

        /// <summary>
        /// An existing agent is reused; a new one aims at a freshly computed slot. Publishing it
        /// through CurrentNavigationAgent lets the owning behaviour see the active path.
        /// </summary>
        protected override void _DoEnter()
        {
            if (agent == null)
                agent = CALTAVIA.FFFight.NavigationAgent.Alloc(GetPosition(), GetTeamPostion(true), _policy);
            _content.CurrentNavigationAgent = agent;
        }

        /// <summary>
        /// An unfinished walk is cancelled on both the position manager and the host so the hero
        /// stops when the branch is abandoned. The buff is removed only if this node added it.
        /// </summary>
        protected override void _DoExit(BevRunningStatus status)
        {
            if (agent != null)
            {
                if (!agent.IsComplete())
                {
                    Singleton<CharacterPositionMan>.Instance.StopMoveToAlloctedPos(_content.Host.ID);
                    _content.Host.StopMove();
                }
                CALTAVIA.FFFight.NavigationAgent.DeallocAndSetNull(ref agent);
            }

            if(_speedUpBuffAdded)
            {
                _content.Host.GetBuffProcessor().DisperseBuff(Config.fight.assistantHero.speedUpBuff);
                _speedUpBuffAdded = false;
            }

            _content.CurrentNavigationAgent = null;
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            if (agent == null)
                return BevRunningStatus.Finish;

            _lastPosition = GetPosition();
            // Keeps stepping while the agent has not arrived, the leader moved since the last
            // step, or the last slot differs from the agent's target; otherwise it stops the hero
            // and finishes.
            if (!agent.IsComplete() || LeaderPosChanged() || !ExtendedFFVector.EqualsEx(agent.GetTarget(), _lastPosInTeam))
            {
                var oldMoving = _isLeaderMoving;
                _isLeaderMoving = IsAvatarMoving();
                // True only on the tick the avatar goes from moving to standing, which forces a
                // fresh slot even if the leader position is unchanged.
                var reachStopPosition = !_isLeaderMoving && oldMoving;

                // The slot is recomputed only when the leader moved or the avatar just stopped;
                // otherwise the cached slot keeps the target stable.
                var pos = GetTeamPostion(LeaderPosChanged() || reachStopPosition);

                //从站到走时停止移向分配位置
                if (!oldMoving && _isLeaderMoving)
                    Singleton<CharacterPositionMan>.Instance.StopMoveToAlloctedPos(_content.Host.ID);
                //站立时队伍位置改变则移向分配位置
                else if(!_isLeaderMoving && !ExtendedFFVector.EqualsEx(_lastPosInTeam, pos))
                    Singleton<CharacterPositionMan>.Instance.StartMoveToAlloctedPos(_content.Host, pos, true);

                SpeedUpIfNeed(pos);
                var prePos = GetPosition();
                agent.OnMoved(prePos);
                // The last argument is true when the agent had arrived or the avatar's moving
                // state flipped this tick. Moving then standing gives true; moving on both ticks
                // gives false.
                agent.UpdateTargetPos(deltaTime, pos, agent.IsComplete() || _isLeaderMoving ^ oldMoving);
                // Step length is speed times frame time; for example, speed 4 at 0.05 s gives 0.2
                // units. The displacement is sent to the FSM as a Step move event.
                var newPos = agent.MoveStep(_content.Host.MoveSpeed * deltaTime);
                using (var moveEvent = MoveEvent.Create(MoveEvent.Mode.Step, newPos - prePos))
                {
                    _content.Host.InputFSMEvent(moveEvent);
                }

                // Snapshots are refreshed after each step so the next tick compares against this
                // step.
                _lastLeaderPosition = GetLeaderPosition();
                _lastPosInTeam = pos;
                return BevRunningStatus.Executing;
            }
            else
            {
                Singleton<CharacterPositionMan>.Instance.StopMoveToAlloctedPos(_content.Host.ID);
                _content.Host.StopMove();
                return BevRunningStatus.Finish;
            }
        }

        private FFVector3 GetPosition()
        {
            return _content.Host.Position;
        }

        private FFVector3 GetLeaderPosition()
        {
            return _content.Host.GetOwnerPlayer().CurrentLeader.Position;
        }

        /// <summary>
        /// With forceUpdate false, the cached slot is returned; otherwise GetPositionInTeam gets
        /// false while the avatar moves and true while it stands.
        /// </summary>
        private FFVector3 GetTeamPostion(bool forceUpdate)
        {
            if (forceUpdate == false)
                return _lastPosInTeam;
            else if (_isLeaderMoving)
                return _content.Host.GetPositionInTeam(false);
            else
                return _content.Host.GetPositionInTeam(true);
        }

        /// <summary>
        /// Moving state comes from the owner's avatar, while positions come from CurrentLeader.
        /// </summary>
        private bool IsAvatarMoving()
        {
            return _content.GetAvatar().IsMoving();
        }

        private bool LeaderPosChanged()
        {
            return !ExtendedFFVector.EqualsEx(GetLeaderPosition(), _lastLeaderPosition);
        }

        private bool MyPositionChanged()
        {
            return !ExtendedFFVector.EqualsEx(GetPosition(), _lastPosition);
        }

        /// <summary>
        /// Both must hold: something moved since the last snapshot, and the current distance to the
        /// leader is outside the range TeamPosData accepts.
        /// </summary>
        private bool NeedMove()
        {
            return (LeaderPosChanged() || MyPositionChanged()) && PostionNotRight();
        }

        private bool PostionNotRight()
        {
            float dist = (GetPosition() - GetLeaderPosition()).magnitude;
            return !_content.Host.TeamPosData.DistanceInRange(dist);
        }

        /// <summary>
        /// Adds the buff at most once per run; for example, a slot 6 units away gives 36 &gt; 25
        /// with a threshold of 5.
        /// </summary>
        private void SpeedUpIfNeed(FFVector3 teamPos)
        {
            if (!_speedUpBuffAdded && (GetPosition()-teamPos).sqrMagnitude > _SpeedUpDistanceSqr)
            {
                _speedUpBuffAdded = true;
                _content.Host.GetBuffProcessor().AddBuff(_content.Host, Config.fight.assistantHero.speedUpBuff);
            }
        }
    }

    /// <summary>
    /// Walks straight at the leader's position with the near-live-unit policy, running while the
    /// hero is more than one unit away.
    /// </summary>
    class MoveToLeaderWhenHideSkill : BevNodeTerminal
    {
        private CALTAVIA.FFFight.NavigationAgent agent;
        private AssistantHeroBehaviour _content;

        public void SetBehavior(AssistantHeroBehaviour content)
        {
            _content = content;
        }

        protected override bool _DoEvaluate()
        {
            if (agent != null)
                return true;
            if (NeedMove())
                return true;
            return false;
        }

        protected override void _DoEnter()
        {
            if (agent == null)
                agent = CALTAVIA.FFFight.NavigationAgent.Alloc(GetPosition(), GetLeaderPosition(), CALTAVIA.FFFight.NavigationAgent.PolicyMoveNearLiveUnit);
            _content.CurrentNavigationAgent = agent;
        }

        protected override void _DoExit(BevRunningStatus status)
        {
            if (agent != null)
            {
                if (!agent.IsComplete())
                    _content.Host.StopMove();
                CALTAVIA.FFFight.NavigationAgent.DeallocAndSetNull(ref agent);
            }
            _content.CurrentNavigationAgent = null;
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            if (agent == null)
                return BevRunningStatus.Finish;

            if (NeedMove())
            {
                var prePos = GetPosition();
                agent.OnMoved(prePos);
                agent.UpdateTargetPos(deltaTime, GetLeaderPosition(), agent.IsComplete());
                var newPos = agent.MoveStep(_content.Host.MoveSpeed * deltaTime);
                using (var moveEvent = MoveEvent.Create(MoveEvent.Mode.Step, newPos - prePos))
                {
                    _content.Host.InputFSMEvent(moveEvent);
                }
                return BevRunningStatus.Executing;
            }
            else
            {
                _content.Host.StopMove();
                return BevRunningStatus.Finish;
            }
        }

        private FFVector3 GetPosition()
        {
            return _content.Host.Position;
        }

        private FFVector3 GetLeaderPosition()
        {
            return _content.Host.GetOwnerPlayer().CurrentLeader.Position;
        }

        private bool NeedMove()
        {
            // Squared distance against 1, so the threshold is exactly one unit.
            return (GetPosition() - GetLeaderPosition()).sqrMagnitude > 1;
        }
    }

    /// <summary>
    /// Keeps the assistant's target in line with the leader or avatar each tick. Its clear timer
    /// drops the assistant's own target after the avatar has been steered by direction for a while.
    /// Its fight timer starts a search after the hero has kept moving without such steering.
    /// </summary>
    class UpdateEnemy : BevNodeTerminal
    {
        private AssistantHeroBehaviour _content;

        private Counter _clearEnemyTimer = new Counter(Config.fight.assistantHero.clearEnemyWaitTime);
        private Counter _fightTimer = new Counter(Config.fight.assistantHero.fightWaitTime);
        /// <summary>
        /// Hide-skill mode in force when the clear timer was last redefined, compared each tick to
        /// catch a mode switch.
        /// </summary>
        private bool _lastNeedHideSkill = false;
        /// <summary>
        /// One buffer reused by every search as the output of SearchNearestInOthersViewField.
        /// </summary>
        private ObjectData _tempObjectData = new ObjectData();

        public void SetBehavior(AssistantHeroBehaviour content)
        {
            _content = content;
            // Subscribing here means a config change re-times the clear timer even while the node
            // is not running.
            content.OnConfigChanged += _RedefineClearEnemyWaitTime;
        }

        /// <summary>
        /// Each entry re-reads the wait time and restarts both timers, so counts from an earlier
        /// run do not carry over.
        /// </summary>
        protected override void _DoEnter()
        {
            _RedefineClearEnemyWaitTime();
            _ResetTimer();
        }

        protected override void _DoExit(BevRunningStatus status)
        {
            _content.NoMoreAttack = false;
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            // Cleared every tick, so NoMoreAttack stays true only while _NeedClearEmemy keeps
            // setting it.
            _content.NoMoreAttack = false;

            // When someone other than the avatar leads, the assistant follows the leader's target
            // and skips the timer logic below.
            if (_content.GetCurrentLeader() != _content.GetAvatar())
            {
                var newLeaderEnemy = _content.GetCurrentLeader().Behavior.CurrentEnemy;
                // A changed target resets both timers; an unattackable leader target is also
                // cleared on the leader.
                if (!_content.CurrentEnemy.Equals(newLeaderEnemy))
                {
                    //不能攻击了就换目标
                    if (!_IsEnemyValid(newLeaderEnemy))
                        _content.GetCurrentLeader().Behavior.ChangeCurrentEnemy(null);

                    _ResetTimer();
                    _content.ChangeCurrentEnemy(newLeaderEnemy);
                }
                return BevRunningStatus.Executing;
            }

            var avatarEnemy = _content.GetAvatar().Behavior.CurrentEnemy;
            //1. avatar有目标，舍弃旧的目标
            if (_content.CurrentEnemy.Equals(avatarEnemy) && !avatarEnemy.IsInvaild())
            {
                _ResetTimer();
                return BevRunningStatus.Executing;
            }
            else if (!avatarEnemy.IsInvaild())
            {
                // A valid avatar target is adopted. An invalid one is removed from the avatar
                // instead, and the assistant keeps its current target this tick.
                if (_IsEnemyValid(avatarEnemy))
                {
                    _ResetTimer();
                    _content.ChangeCurrentEnemy(avatarEnemy);
                }
                else
                {
                    _content.GetAvatar().Behavior.ChangeCurrentEnemy(null);
                }
                return BevRunningStatus.Executing;
            }

            //2. avatar没目标，自己有目标，判断自己的目标是否有效
            if (!_content.CurrentEnemy.IsInvaild())
            {
                // An own target survives until _NeedClearEmemy reports its timeout.
                if (_NeedClearEmemy(deltaTime))
                {
                    _ResetTimer();
                    _content.ChangeCurrentEnemy(null);
                }
            } //3. avatar没目标，自己也没目标，检测主角视野内是否有怪
            else
            {
                // The clear timer restarts before a search so a target found now gets a full wait
                // period.
                if (_NeedSearchEnemy(deltaTime))
                {
                    _clearEnemyTimer.Reset();
                    _SearchEnemyAroundMainHero();
                }
            }

            return BevRunningStatus.Executing;
        }

        /// <summary>
        /// A target counts only if it resolves to a character that is active and targetable.
        /// </summary>
        private bool _IsEnemyValid(ObjectData enemy)
        {
            var character = ActionHelper.GetCharacter(enemy);
            if (character == null || !character.IsActive() || !character.Targetable)
                return false;

            return true;
        }

        /// <summary>
        /// Picks the hide-skill wait time when that mode is on, else the normal one.
        /// </summary>
        private void _RedefineClearEnemyWaitTime()
        {
            _clearEnemyTimer.Redefine(HeroBehavior.NeedHideSkill ? Config.fight.assistantHero.clearEnemyWaitTimeWhenHideSkill : Config.fight.assistantHero.clearEnemyWaitTime);
            _lastNeedHideSkill = HeroBehavior.NeedHideSkill;
        }

        private void _ResetTimer()
        {
            _clearEnemyTimer.Reset();
            _fightTimer.Reset();
        }

        /// <summary>
        /// Counts only while the avatar is steered by direction; any other tick restarts the count.
        /// A 2 s wait at 0.5 s ticks needs four steered ticks in a row. Once exceeded, the target
        /// is cleared in hide-skill mode or when not casting; during a cast, NoMoreAttack is set
        /// and the check repeats on later ticks.
        /// </summary>
        private bool _NeedClearEmemy(float deltaTime)
        {
            var avatarMoveByDirection = _content.GetAvatar().Behavior.IsMoveByDirection();

            if (avatarMoveByDirection)
            {
                // Redefined here because hide-skill mode may change without a config event.
                if (_lastNeedHideSkill != HeroBehavior.NeedHideSkill)
                {
                    _RedefineClearEnemyWaitTime();
                }
                _clearEnemyTimer.Increase(deltaTime);
                if (_clearEnemyTimer.IsExceed())
                {
                    //1. 隐藏技模式下, 超时则清空目标; 
                    //2. 不是隐藏技模式, 如果当前在施法中, 则暂时不允许改变目标, 放技能结束
                    if (_lastNeedHideSkill || _content.Host.GetFSMState() != (CharacterFSMStateType.CASTSKILL))
                        return true;
                    else
                    {
                        //不再放技能
                        _content.NoMoreAttack = true;
                    }
                }
            }
            else
            {
                _clearEnemyTimer.Reset();
            }

            return false;
        }

        /// <summary>
        /// Counts only while the hero moves and the avatar is not steered by direction; for
        /// example, a 1 s fightWaitTime needs that state for 1 s of ticks in a row.
        /// </summary>
        private bool _NeedSearchEnemy(float deltaTime)
        {
            var avatarMoveByDirection = _content.GetAvatar().Behavior.IsMoveByDirection();
            if (!avatarMoveByDirection && _content.Host.IsMoving())
            {
                _fightTimer.Increase(deltaTime);
                if (_fightTimer.IsExceed())
                {
                    return true;
                }
            }
            else
            {
                _fightTimer.Reset();
            }

            return false;
        }

        /// <summary>
        /// Looks for the nearest enemy in the avatar's view field, with the assistant as searcher,
        /// and passes the result to ChangeCurrentEnemy.
        /// </summary>
        private void _SearchEnemyAroundMainHero()
        {
            SearchTarget.SearchNearestInOthersViewField(_content.Host, _content.GetAvatar(), SearchEnemy.EnemyTypes, EffectTargetType.Enemy, _tempObjectData);
            _content.ChangeCurrentEnemy(_tempObjectData);
        }
    }

    /// <summary>
    /// A one-tick teleport: entry snaps the hero to its team slot, resets its host state and drops
    /// its target, and execute finishes at once.
    /// </summary>
    class TransimtBackToLeader : BevNodeTerminal
    {
        private AssistantHeroBehaviour _content;

        public void SetBehavior(AssistantHeroBehaviour content)
        {
            _content = content;
        }

        protected override void _DoEnter()
        {
            _content.Host.Position = _content.Host.GetPositionInTeam(true);
            _content.Host.Reset();

            _content.ChangeCurrentEnemy(null);
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            return BevRunningStatus.Finish;
        }
    }

    /// <summary>
    /// Low-HP retreat. It runs when HP is at or below withDrawHPRate, outside the cooldown gap,
    /// with an effective enemy present. It either flees straight away from the enemy or, if no NPC
    /// blocks the line to the avatar, navigates past the avatar. It halts beyond the withdraw
    /// distance and keeps running until another branch wins.
    /// </summary>
    class WithDrawIfNeed : BevNodeTerminal
    {
        private AssistantHeroBehaviour _content;
        private float _lowHPRate = Config.fight.assistantHero.withDrawHPRate;
        private float _withDrawCoolTime = Config.fight.assistantHero.withDrawCoolTime;
        private float _withDrawLastTime = Config.fight.assistantHero.withDrawLastTime;

        private Character _enemy;
        private bool _runToHero;
        private float _withDrawStopDistance;
        private CALTAVIA.FFFight.NavigationAgent _agent;

        public void SetBehavior(AssistantHeroBehaviour content)
        {
            _content = content;
        }

        protected override bool _DoEvaluate()
        {
            // GetCurrentHP(false) is compared directly to the configured rate, so both must use
            // the same scale.
            if (_content.Host.GetCurrentHP(false) > _lowHPRate)
                return false;

            // Refuses only between the end of the active window and the end of the cooldown. With
            // 3 and 10: 2 s after starting, it may continue; 5 s after, it is refused; 12 s after,
            // it may start again.
            if (CALTAVIA.Fight.StageManager.Instance.time - _content.LastWithDrawTime < _withDrawCoolTime && CALTAVIA.Fight.StageManager.Instance.time - _content.LastWithDrawTime > _withDrawLastTime)
                return false;

            // The enemy is cached across evaluations and cleared on exit.
            if (_enemy == null)
                _enemy = ActionHelper.GetCharacter(_content.GetEffectiveEnemy());
            return _enemy != null;
        }

        protected override void _DoExit(BevRunningStatus status)
        {
            _enemy = null;

            if (_content.Host.IsMoving())
            {
                _content.Host.InputFSMEvent(new StopMoveEvent());
            }

            if (_agent != null)
            {
                CALTAVIA.FFFight.NavigationAgent.DeallocAndSetNull(ref _agent);
                _content.CurrentNavigationAgent = null;
            }
        }

        /// <summary>
        /// Entry stamps the start time the cooldown check reads, shows the withdraw dialogue, and
        /// fixes the retreat mode for this run.
        /// </summary>
        protected override void _DoEnter()
        {
            _content.LastWithDrawTime = CALTAVIA.Fight.StageManager.Instance.time;
            Singleton<FightUIManager>.Instance.ShowDialogue(_content.Host.Data.Conf.withdraw_dialog_id, _content.Host);

            _enemy = ActionHelper.GetCharacter(_content.GetEffectiveEnemy());
            var start = _content.Host.Position;
            // A ray on the NPC layer toward the avatar picks the mode: blocked means flee
            // directly, clear means run past the avatar.
            if (_IsBlockedByNPC(start, _content.GetAvatar().Position))
                _runToHero = false;
            else
                _runToHero = true;
            _withDrawStopDistance = _content.Host.Data.Conf.withdraw_distance;
        }

        private bool _IsBlockedByNPC(FFVector3 start, FFVector3 end)
        {
            FFRaycastHit hit;
            var dir = end - start;
            return Singleton<StageCollisionManager>.Instance.Raycast(start, dir.normalized, out hit, dir.magnitude, LayerConstants.NPCLayerMask);
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            var start = _content.Host.Position;
            var dir = start - _enemy.Position;
            // Beyond the stop distance, the hero halts but stays Executing; for example, 6 units
            // away gives 36 against 25 for a stop distance of 5.
            if (dir.sqrMagnitude > _withDrawStopDistance * _withDrawStopDistance)
            {
                if(_content.Host.IsMoving())
                {
                    _content.Host.InputFSMEvent(new StopMoveEvent());
                }
                return BevRunningStatus.Executing;
            }

            if (!_runToHero)
            {
                // Standing exactly on the enemy gives a zero direction, so the current facing is
                // used.
                if (ExtendedFFVector.IsZero(dir))
                    dir = _content.Host.Forward.ToVector3();
                using (var moveEvent = MoveEvent.Create(MoveEvent.Mode.Direction, dir))
                {
                    _content.Host.InputFSMEvent(moveEvent);
                }
            }
            else
            {
                // The agent is allocated on the first navigating tick, and movement starts on the
                // next.
                if (_agent == null)
                {
                    _agent = CALTAVIA.FFFight.NavigationAgent.Alloc(start, _GetDestination(), CALTAVIA.FFFight.NavigationAgent.PolicyMoveToLiveUnit);
                    _content.CurrentNavigationAgent = _agent;
                }
                else
                {
                    // After arrival, the hero is stopped but the node keeps running, holding
                    // position.
                    if (!_agent.IsComplete())
                    {
                        _agent.OnMoved(start);
                        _agent.UpdateTargetPos(deltaTime, _GetDestination(), false);
                        var newPos = _agent.MoveStep(_content.Host.MoveSpeed * deltaTime);
                        using (var moveEvent = MoveEvent.Create(MoveEvent.Mode.Direction, newPos - start))
                        {
                            _content.Host.InputFSMEvent(moveEvent);
                        }
                    }
                    else
                    {
                        if (_content.Host.IsMoving())
                        {
                            _content.Host.InputFSMEvent(new StopMoveEvent());
                        }
                    }
                }
            }

            return BevRunningStatus.Executing;
        }

        private FFVector3 _GetDestination()
        {
            var leaderPos = _content.GetAvatar().Position;
            var dirToLeader = leaderPos - _enemy.Position;
            // The goal lies on the line from the enemy through the avatar, max(stop minus
            // distance, 0) + 1 units past the avatar. With stop 6 and the avatar 4 away, that is 3
            // units past; with the avatar 10 away, 1 unit past.
            return leaderPos + dirToLeader.normalized * (Math.Max(_withDrawStopDistance - dirToLeader.magnitude, 0) + 1);
        }
    }

    /// <summary>
    /// Mirrors the avatar's stick direction onto the assistant while active, after dropping the
    /// assistant's target on entry.
    /// </summary>
    class ManuallyMoveAssistantHero : BevNodeTerminal
    {
        private AssistantHeroBehaviour _behavior;

        public void SetBehavior(AssistantHeroBehaviour bev)
        {
            _behavior = bev;
        }

        protected override void _DoEnter()
        {
            _behavior.Host.StartManuallyMove();
            //主动移动下的自动战斗不能改变目标了
            _behavior.ChangeCurrentEnemy(null);
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            // The direction is re-read from the avatar's input every tick so turns are followed at
            // once.
            _behavior.Host.SetManuallyMoveDirection(FFRotation1.LookAt(_behavior.GetAvatar().Behavior.InputData.vector3Data));
            return BevRunningStatus.Executing;
        }

        protected override void _DoExit(BevRunningStatus status)
        {
            _behavior.Host.StopMove();
        }
    }
}
