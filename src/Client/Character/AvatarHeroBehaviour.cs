/*
 * Drives the player-controlled hero's behaviour tree from player input and fight state. Input
 * arrives as pooled HeroBevInputData through Input, which refuses it while talking, without a
 * ticking host, or in PVP; otherwise it sets a BevState flag and copies the data into _inputData.
 * The normal tree built in _CreateNormalBehaviour reads those flags each tick through precondition
 * nodes to pick a move-to, manual, auto-attack or idle branch. When _IsForceAutoFight reports
 * true, a PVP tree is used instead. The constructor hooks EnterBattle and ExitBattle to the fight
 * core's start and end events so the root is re-picked per battle, and Destroy unhooks them.
 */
using System;
using System.Collections.Generic;
using Client;
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Client.Character
{
	/// <summary>
	/// Pooled payload for one input. It is obtained through a Create overload and handed back to
	/// the shared pool by Dispose; OnPreRecycle, the IPoolItem hook, zeroes the position, int,
	/// extra int and float fields so a reused instance starts from zero.
	/// </summary>
	public class HeroBevInputData : IPoolItem, IDisposable
	{
	    /// <summary>
	    /// One pool is shared by all instances; the lambda is how the pool builds a new one.
	    /// </summary>
	    private static readonly Pool<HeroBevInputData> _pool = new Pool<HeroBevInputData>(() => new HeroBevInputData());


		/// <summary>
		/// Target position for move and talk input, or the direction while moving by direction.
		/// </summary>
		public FFVector3 vector3Data;
		/// <summary>
		/// When true, MoveToPosition sets the host's Euler angles to stopRot on arrival.
		/// </summary>
		public bool changeRot;
		public FFVector3 stopRot;
		/// <summary>
		/// Skill ID for CastSkill input; for move input it is the destination stage ID that
		/// MoveToPosition compares with the current stage.
		/// </summary>
		public int intData;

		/// <summary>
		/// _CastSkill passes this to _CastSkillAnyWay as its second argument.
		/// </summary>
		public int extraIntData;//操作的类型
		/// <summary>
		/// MoveToPosition uses this as the stop distance around vector3Data.
		/// </summary>
		public float floatData;
	    
	    public static HeroBevInputData Create()
	    {
	        var aIns = _pool.Spawn();
	        return aIns;
	    }
	    
	    /// <summary>
	    /// A null argument skips the copy and returns the spawned instance as is.
	    /// </summary>
	    public static HeroBevInputData Create(HeroBevInputData data)
	    {
	        var aIns = _pool.Spawn();
	        if (data != null) data.CopyTo(aIns);
	        return aIns;
	    }
	    
	    public static HeroBevInputData Create(int data)
	    {
	        var aIns = _pool.Spawn();
	        aIns.intData = data;
	        return aIns;
	    }

	    public static HeroBevInputData Create(FFVector3 data)
	    {
	        var aIns = _pool.Spawn();
	        aIns.vector3Data = data;
	        return aIns;
	    }

	    /// <summary>
	    /// Copies vector3Data, intData, extraIntData and floatData into the target, which must not
	    /// be null.
	    /// </summary>
	    public void CopyTo(HeroBevInputData data)
	    {
		    data.vector3Data = vector3Data;
		    data.intData = intData;
		    data.extraIntData = extraIntData;
	        data.floatData = floatData;
	    }
	    
	    public void OnPreRecycle()
	    {
	        this.vector3Data = FFVector3.zero;
	        this.intData = 0;
	        this.extraIntData = 0;
	        this.floatData = 0;
	    }

	    /// <summary>
	    /// Returns this instance to the pool, so the caller must not keep using it afterwards.
	    /// </summary>
	    public void Dispose()
	    {
	        _pool.Recycle(this);
	    }
	}

	public class AvatarHeroBehaviour : HeroBehavior
	{
        /// <summary>
        /// MoveByDirection and ManualAttacking are combined and tested with bit masks, while
        /// MoveTo, MoveToAndNotify and Talking are tested with equality, so they only count when
        /// they are the only flag set.
        /// </summary>
        [Flags]
        public enum BevState
	    {
            None = 0,
            MoveTo = 0x1 << 0,
            MoveToAndNotify = 0x1 << 1,
            Talking = 0x1 << 2,
            MoveByDirection = 0x1 << 3,
            ManualAttacking = 0x1 << 4,
        }

        public ObjectData SelectedObject { get; private set; }

        private BevState _curState = BevState.None;
        /// <summary>
        /// Skill ID of the last attack section, or -1 when there is none; while the host's
        /// effecting skill has this ID, the normal-attack cooldown window is restarted.
        /// </summary>
        private int _lastAttackSectionSkillID = 0;
        private float _lastSessionAttackEndTime;
        private float _lastSessionAttackCoolTime;
        /// <summary>
        /// True while stage time is before end time plus cool time; e.g. end 10.0 and cool 0.5 keep
        /// it true until 10.5.
        /// </summary>
        public bool NormalAttackCooling
        {
            get { return StageManager.Instance.time < (this._lastSessionAttackCoolTime + _lastSessionAttackEndTime); }
        }
        /// <summary>
        /// Static, so every instance shares the value that Reset reloads from config.
        /// </summary>
        private static float _NormalAttackCoolTime;
        /// <summary>
        /// Copied from the player at the start of each _OnTick; IsAutoAttacking reads this copy.
        /// </summary>
        private FightStatus _fightStatus = FightStatus.Manual;
        /// <summary>
        /// Built on first need and reused every time _SetBehavior picks the normal tree.
        /// </summary>
        private Unique.BevNode _normalBevRoot;

        // ------------------------------------------------------------------------------------

        public AvatarHeroBehaviour(Hero hero):
            base(hero)
        {
            // Picks the initial tree before any battle event arrives.
            _SetBehavior(_IsForceAutoFight());
            // Subscription is skipped when the fight core singleton is absent, and Destroy makes
            // the same check before unsubscribing.
            if (Singleton<CALTAVIA.Fight.FightCoreMan>.Instance != null)
            {
	            Singleton<CALTAVIA.Fight.FightCoreMan>.Instance.OnStartFight += EnterBattle;
	            Singleton<CALTAVIA.Fight.FightCoreMan>.Instance.OnEndFight += ExitBattle;
            }
        }
        
        public override void Destroy()
        {
            base.Destroy();
            if (Singleton<CALTAVIA.Fight.FightCoreMan>.Instance != null)
            {
	            Singleton<CALTAVIA.Fight.FightCoreMan>.Instance.OnStartFight -= EnterBattle;
	            Singleton<CALTAVIA.Fight.FightCoreMan>.Instance.OnEndFight -= ExitBattle;
            }
        }

        /// <summary>
        /// Re-initialises the auto-attack manager, re-picks the tree for this battle, and clears
        /// _hideSkillEndTime.
        /// </summary>
        public void EnterBattle()
        {
            Singleton<AutoAttackMan>.Instance.Init();
            _SetBehavior(_IsForceAutoFight());
            _hideSkillEndTime = 0f;
        }

        /// <summary>
        /// After a fight the normal tree is always used, whatever _IsForceAutoFight would report.
        /// </summary>
        public void ExitBattle()
        {
            Singleton<AutoAttackMan>.Instance.Clear();
            _SetBehavior(false);
        }

        /// <summary>
        /// Reloads the cooldown config, recomputes the last attack section skill, zeroes the
        /// cooldown end time and clears input.
        /// </summary>
        public override void Reset(bool clearMoveToInput = true)
        {
            base.Reset(clearMoveToInput);
            _NormalAttackCoolTime = CALTAVIA.Config.fight.hero.normalAttackCoolTime;
            if (this.Host != null)
            {
	            var attackSections = this.Host.GetCharacterData().AttackSections;
                this._lastAttackSectionSkillID = 0;
                // GetItemEx is given the last index of AttackSections; a result of 0 becomes -1
                // below, so a skill with ID 0 cannot start the cooldown.
                if (attackSections != null) this._lastAttackSectionSkillID = CollectionUtils.GetItemEx(attackSections, attackSections.Length - 1);
                if (this._lastAttackSectionSkillID == 0) this._lastAttackSectionSkillID = -1;
            }
            this._lastSessionAttackEndTime = 0;
            // Read before ClearInput, which resets _curState to None; restoring the flag
            // afterwards lets a pending move-and-notify still run and send its event when
            // clearMoveToInput is false.
            bool skipNotifyMove = !clearMoveToInput && this.IsMoveToAndNotify();
            this.ClearInput();
            if (skipNotifyMove) this._curState = BevState.MoveToAndNotify;
        }

        /// <summary>
        /// The leader rolls itself; a non-leader forwards the roll to the current leader, using its
        /// own input direction only while moving by direction and the leader's forward otherwise.
        /// On success with AssistantRollWithAvatar set, each living, on-battle non-leader hero
        /// rolls in the same direction.
        /// </summary>
        public override bool Roll(FFVector3 dir)
        {
            if (_CanNotAcceptInput()) return false;
            bool isSuccess = false;
            if (Host.IsLeader())
                isSuccess = base.Roll(dir);
            else if (GetCurrentLeader() != null)
            {
                dir = this.IsMoveByDirection() ? dir : GetCurrentLeader().Forward.ToVector3();
                isSuccess = GetCurrentLeader().Behavior.Roll(dir);
            }
            if (isSuccess && Hero.AssistantRollWithAvatar)
            {
                this.GetPlayer().ForEachHero(hero =>
                {
                    if (!hero.HPIsZero() && !hero.IsLeader() && !hero.IsOffBattle()) hero.Behavior.Roll(dir);
				});
            }
            return isSuccess;
        }

        /// <summary>
        /// Stops movement only when a move state is set, then drops every flag, including Talking
        /// and ManualAttacking.
        /// </summary>
        public override void ClearInput()
        {
            if (this.IsMoveByDirection() || this.IsMoveTo() || this.IsMoveToAndNotify())
            {
                this._host.StopMove();
            }
            _curState = BevState.None;
        }

        /// <summary>
        /// Faces the target only on success, but ends manual attack either way.
        /// </summary>
        public override bool CastSkill(int skill, Character target)
        {
            var result = base.CastSkill(skill, target);
            if (result) this.Host.TweenRotationToTarget(target.Position, 0.05f, false);
            this.StopManualAttack();
            return result;
        }

        public FightStatus GetFightStatus()
        {
            return this.GetPlayer().GetFightStatus();
        }
        public override bool IsMoveByDirection() { return ((int)_curState & (int)BevState.MoveByDirection) > 0; }
        public bool IsManualAttacking() { return ((int)_curState & (int)BevState.ManualAttacking) > 0; }
        /// <summary>
        /// Auto attacking requires a non-Manual fight status with neither directional movement nor
        /// manual attack overriding it.
        /// </summary>
        public bool IsAutoAttacking()
        {
            if (_fightStatus != FightStatus.Manual && !this.IsMoveByDirection() && !IsManualAttacking()) return true;
            return false;
        }

        public bool IsMoveTo() { return _curState == BevState.MoveTo; }
        public override bool IsMoveToAndNotify() { return _curState == BevState.MoveToAndNotify; }
        public bool IsTalking() { return _curState == BevState.Talking; }

        public override void ChangeCurrentEnemy(ObjectData data)
        {
            // 如果目标改变，则去除旧目标绿光，增加新目标绿光
            if (data == null)
            {
                // A null argument only removes the old highlight; base still receives null.
                this._SetEnemyAsTarget(this._currentEnemy, false);
            }
            else if (!data.Equals(this._currentEnemy))
            {
                this._SetEnemyAsTarget(this._currentEnemy, false);
                this._SetEnemyAsTarget(data, true);
            }
            // Runs last so the lines above still read the previous enemy from _currentEnemy.
            base.ChangeCurrentEnemy(data);
        }

        public override void Input(HeroBevInputType inputType, HeroBevInputData data)
        {
            // StopTalking is honoured even while input is refused, since Talking is itself a
            // refusal reason and could otherwise never be left.
            if (_CanNotAcceptInput())
            {
                if (inputType == HeroBevInputType.StopTalking) _StopTalking();
                return;
            }
            // Input types not listed here are ignored.
            switch (inputType)
            {
                case HeroBevInputType.StartNormalAttack: { _StartManualAttack(); break; }
                // -----------------------------------------------------------------------------
                case HeroBevInputType.StartMoveByDirection: { _StartMoveByDirection(data); break; }
                case HeroBevInputType.SetMoveDirection: { _SetMoveDirection(data); break; }
                case HeroBevInputType.StopMoveByDirection: { _StopMoveByDirection(); break; }
                // -----------------------------------------------------------------------------
                case HeroBevInputType.CastSkill: { _CastSkill(data); break; }

                // -----------------------------------------------------------------------------
                case HeroBevInputType.MoveTo: { _MoveTo(data); break; }
                case HeroBevInputType.MoveToAndNotify: { _MoveToAndNotify(data); break; }
                case HeroBevInputType.StartTalking: { _StartTalking(data); break; }
            }
        }

        /// <summary>
        /// Clears input first so any movement stops, faces vector3Data when data is given, then
        /// makes Talking the only flag.
        /// </summary>
        private void _StartTalking(HeroBevInputData data)
        {
            this.ClearInput();
            if (data != null) this._FaceToTarget(data.vector3Data);
            _curState = BevState.Talking;
        }

        private void _StopTalking()
        {
            if (this.IsTalking())
            {
                _curState = BevState.None;
            }
        }

        /// <summary>
        /// data is dereferenced without a check, so callers must pass a non-null instance.
        /// </summary>
        private void _MoveToAndNotify(HeroBevInputData data)
        {
            this._ClearAttackState();

            _curState = BevState.MoveToAndNotify;
            data.CopyTo(this._inputData);
        }

        /// <summary>
        /// Unlike MoveToAndNotify, the caller's stage ID is replaced with the current stage, so
        /// MoveToPosition plans a path within this stage only.
        /// </summary>
        private void _MoveTo(HeroBevInputData data)
        {
            this._ClearAttackState();

            _curState = BevState.MoveTo;
            data.CopyTo(this._inputData);
            this._inputData.intData = StageManager.Instance.CurrentStageID; // 这里是试图有些行为飘到其他场景去
        }
        
        private void _StartMoveByDirection(HeroBevInputData data)
        {
            this._ClearAttackState();

            // Assigned rather than OR'ed, so a ManualAttacking flag is dropped when directional
            // movement starts.
            _curState = BevState.MoveByDirection;
            this._SetMoveDirection(data);
        }

        /// <summary>
        /// Overwrites every copied field of _inputData, not only the direction.
        /// </summary>
        private void _SetMoveDirection(HeroBevInputData data)
        {
            data.CopyTo(this._inputData);
        }

        private void _StopMoveByDirection()
        {
            if (this.IsMoveByDirection())
            {
                // Clears only this bit, so a ManualAttacking flag set alongside it survives.
                _curState &= ~BevState.MoveByDirection;
                _host.StopMove();
            }
        }

        private void _StartManualAttack()
        {
            // Ignored during scripted moves and talking; otherwise OR'ed in so it can coexist with
            // MoveByDirection.
            if (this.IsMoveTo() || this.IsMoveToAndNotify() || this.IsTalking()) return;
            _curState |= BevState.ManualAttacking;
        }

        public void StopManualAttack()
        {
            _curState &= ~BevState.ManualAttacking;
        }

        /// <summary>
        /// Routes by skill ID: the roll skill goes through Roll, using the joystick direction while
        /// moving by direction and the host's forward otherwise; the eidolon skill goes to the
        /// owning player with the current enemy's character; any other ID goes to _CastSkillAnyWay
        /// with extraIntData.
        /// </summary>
        public void _CastSkill(HeroBevInputData data)
        {
            int skillId = data.intData;
            if (skillId == Host.GetRollSkill())
            {
                FFVector3 rollDir = Host.Forward.ToVector3();
                if (this.IsMoveByDirection()) rollDir = _inputData.vector3Data;
                this.Roll(rollDir);
            }
            else if (skillId == Host.GetEidolonSkill())
            {
                Host.GetOwnerPlayer().CastEidolonSkill(Client.StageUnits.ActionHelper.GetCharacter(CurrentEnemy));
            }
            else
            {
                _CastSkillAnyWay(skillId, data.extraIntData);
            }
        }
        private void _SetEnemyAsTarget(ObjectData data, bool isTarget)
        {
            if (data == null) return;
            // Invalid data is skipped, as is data with no live character.
            if (data.IsInvaild() == false)
            {
                var character = Client.StageUnits.ActionHelper.GetCharacter(data);
                if (character != null) character.SetAsTarget(isTarget);
            }
        }

        private void _FaceToTarget(FFVector3 targetPos)
        {
            this.Host.TweenRotationToTarget(targetPos, 0.05f, false);
        }

        /// <summary>
        /// _fightStatus is refreshed first because the AutoSkill check and the flag passed to
        /// _TickManuallyMoveSkill both read it; a heal is tried only in AutoSkill with no valid
        /// enemy.
        /// </summary>
        protected override void _OnTick(float deltaTime)
        {
            _fightStatus = GetPlayer().GetFightStatus();
            _UpdateNormalAttackCoolTime();
            if (this._fightStatus == FightStatus.AutoSkill && this.CurrentEnemy.IsInvaild())
            {
                _CastHealSkill();
            }
            // The second argument is true when auto fighting without directional input.
            _TickManuallyMoveSkill(deltaTime, _fightStatus != FightStatus.Manual && this.IsMoveByDirection() == false);
        }

        /// <summary>
        /// While the last attack section's skill is in effect, the end time is pushed to now each
        /// tick, so the window counts from when that skill stops.
        /// </summary>
        private void _UpdateNormalAttackCoolTime()
        {
            var skill = this.Host.GetEffectingSkill();
            if (skill != null && skill.ID == this._lastAttackSectionSkillID)
            {
                this._lastSessionAttackEndTime = StageManager.Instance.time;
                this._lastSessionAttackCoolTime = _NormalAttackCoolTime;
            }
            if (StageManager.Instance.time < (this._lastSessionAttackCoolTime + _lastSessionAttackEndTime))
            {
                // Inside the window, without manual attack, a cooldown still equal to the full
                // config value is shortened once; e.g. 1.0 with a 0.3 decrease becomes 0.7, which
                // no longer matches, so it is not cut again.
                if (!this.IsManualAttacking() && ExtendedFloat.IsZero(this._lastSessionAttackCoolTime - _NormalAttackCoolTime))
                {
                    this._lastSessionAttackCoolTime = _NormalAttackCoolTime * (1f - CALTAVIA.Config.fight.hero.normalAttackCoolTimeDecreasePercent);
                }
            }
        }

        // ----------------------------
        // bev
        private void _SetBehavior(bool isForceAutoFight)
        {
            // Forced auto fight builds a fresh PVP tree on every call, while the normal tree is
            // cached.
            if (isForceAutoFight)
                _bevTree.SetRoot(_CreatePVPBehavior());
            else
            {
                if (_normalBevRoot == null) _CreateNormalBehaviour();
                _bevTree.SetRoot(this._normalBevRoot);
            }
        }

        private void _CreateNormalBehaviour()
        {
            // Each child but Idle has a precondition on _curState or fight status; Idle has none,
            // so it runs when no earlier branch qualifies.
            _normalBevRoot = BevNodeSimpleFactory.CreatePrioritySelectorNode(null, null, "pveRoot");  // 先执行MoveTo和MoveToAndNotify
            // 先执行MoveTo
            BevNode a4m = BevNodeSimpleFactory.CreateSequenceNode(_normalBevRoot, new IsMoveTo(this), "moveTo");
            // Walks to _inputData, then ClearInput resets the state to None so this branch is not
            // picked again.
            BevNodeSimpleFactory.CreateTerminalNode<MoveToPosition>(a4m).SetBehavior(this);
            BevNodeSimpleFactory.CreateTerminalNode<ClearInput>(a4m).SetBehavior(this);
            // 再执行MoveToAndNotify
            BevNode a4mn = BevNodeSimpleFactory.CreateSequenceNode(_normalBevRoot, new IsMoveToAndNotify(this), "moveAndNotify");
            BevNodeSimpleFactory.CreateTerminalNode<MoveToPosition>(a4mn).SetBehavior(this);
            // The event is created once, when the tree is built, with the host's ID.
            BevNodeSimpleFactory.CreateTerminalNode<NotifyEvent>(a4mn).SetBehavior(this, PlayerNotifyMoveCompleteEvent.Create(this._host.ID));
            BevNodeSimpleFactory.CreateTerminalNode<ClearInput>(a4mn).SetBehavior(this);
            // 接着执行Manully
            BevNode manually = BevNodeSimpleFactory.CreatePrioritySelectorNode(_normalBevRoot, new BevNodePreconditionOR(new IsMoveByDirection(this), new ManualAttacking(this)), "Manually"); // 通过方向做自动寻找敌人并攻击
            _BuildMaunalBehavior(manually);
            // 接着执行Attack
            BevNode autoAttack = BevNodeSimpleFactory.CreatePrioritySelectorNode(_normalBevRoot, new IsAutoAttack(this), "IsAutoAttacking");
            _BuildAutoAttackBehavior(autoAttack);
            // 最后执行Idle
            BevNodeSimpleFactory.CreateTerminalNode<Idle>(this._normalBevRoot);
        }

        /// <summary>
        /// Attacks only when CanAttack holds and the normal attack is not cooling; a new
        /// precondition object is built for each caller.
        /// </summary>
        private BevNodePrecondition _GetAvatarCanAttackPrecondition()
        {
            return new BevNodePreconditionAND(new CanAttack(this), new NormalAttackNotCooling(this));
        }

        /// <summary>
        /// Holds a no-enemy branch, an enemy-while-standing branch and a moving branch, then a last
        /// child that clears the manual attack flag.
        /// </summary>
        private void _BuildMaunalBehavior(BevNode manually)
        {
            // 攻击-没有敌人时
            BevNode manullyWithoutEnemy = BevNodeSimpleFactory.CreateSequenceNode(manually,
                new BevNodePreconditionAND(new ManualAttacking(this),
                    new BevNodePreconditionAND(new BevNodePreconditionNOT(new HasEnemy(this)), this._GetAvatarCanAttackPrecondition()))
                , "noEnemy");
            var a1m1 = BevNodeSimpleFactory.CreateReverseRunningStatusNode(manullyWithoutEnemy);
            BevNodeSimpleFactory.CreateTerminalNode<SearchEnemy>(a1m1).SetBehavior(this, false);
            // With no enemy, turns toward the stored move direction and forces a normal attack.
            BevNode a1m21 = BevNodeSimpleFactory.CreateSequenceNode(manullyWithoutEnemy, new CanAttack(this), "forceAttack");
            BevNodeSimpleFactory.CreateTerminalNode<RotateToManuallyMoveDirection>(a1m21).SetBehavior(this);
            BevNodeSimpleFactory.CreateTerminalNode<ForceNormalAttack>(a1m21).SetBehavior(this);
            // 攻击-有敌人但是不是移动时
            var manullyWithEnemy = BevNodeSimpleFactory.CreateParallelNode(manually, ParallelFinishCondition.And,
                new BevNodePreconditionAND(new BevNodePreconditionNOT(new IsMoveByDirection(this)),
                    new BevNodePreconditionAND(new ManualAttacking(this), new BevNodePreconditionAND(new HasEnemy(this), _GetAvatarCanAttackPrecondition()))), "hasEnemyNotMoving");
            // SearchEnemy runs only while the enemy is out of skill range; alongside it, the
            // sequence closes in and attacks.
            BevNodeSimpleFactory.CreateTerminalNode<SearchEnemy>(manullyWithEnemy, new BevNodePreconditionNOT(new EnemyInSkillRange(this))).SetBehavior(this, false);
            BevNode runWhenCannotReachEnemy = BevNodeSimpleFactory.CreateSequenceNode_NoInterval(manullyWithEnemy, null, "moveAttack");
            BevNodeSimpleFactory.CreateTerminalNode<MoveToEnemy>(runWhenCannotReachEnemy).SetBehavior(this, MoveToTargetStrategy.CapsuleCastBeforeNavigation);
            BevNodeSimpleFactory.CreateTerminalNode<AttackEnemy>(runWhenCannotReachEnemy).SetBehavior(this);
            // 移动攻击
            BevNode aMovingRoot = BevNodeSimpleFactory.CreateParallelNode(manually, ParallelFinishCondition.Never, new IsMoveByDirection(this), "movingRoot");
            BevNodeSimpleFactory.CreateTerminalNode<SearchEnemy>(aMovingRoot,
                new BevNodePreconditionAND(new ManualAttacking(this), new BevNodePreconditionAND(this._GetAvatarCanAttackPrecondition(), new BevNodePreconditionNOT(new EnemyInSkillRange(this)))))
                .SetBehavior(this, false);
            // Attacking wins over ManuallyMove when an enemy is in range and attacking is allowed;
            // otherwise the hero keeps moving.
            BevNode aMovingNotice = BevNodeSimpleFactory.CreatePrioritySelectorNode(aMovingRoot, null, "realMoveAction");
            BevNodeSimpleFactory.CreateTerminalNode<AttackEnemy>(aMovingNotice,
                new BevNodePreconditionAND(new ManualAttacking(this), new BevNodePreconditionAND(this._GetAvatarCanAttackPrecondition(), new EnemyInSkillRange(this))))
                .SetBehavior(this);
            BevNodeSimpleFactory.CreateTerminalNode<ManuallyMove>(aMovingNotice).SetBehavior(this);
            // 加个节点关闭普通攻击状态，不然会一直进入这个状态
            BevNodeSimpleFactory.CreateTerminalNode<StopManualAttack>(manually, new ManualAttacking(this))
                .SetBehavior(this);
        }
        
        /// <summary>
        /// Interacts with gadgets first, then fights the current enemy; with no enemy it either
        /// moves on to the next monster group or searches the current one.
        /// </summary>
        private void _BuildAutoAttackBehavior(BevNode isAutoAttacking)
        {
            BevNodeSimpleFactory.CreateTerminalNode<InteractGadget>(isAutoAttacking).SetBehavior(this);
            
            // has enemy
            BevNode hasEnemy = BevNodeSimpleFactory.CreatePrioritySelectorNode(isAutoAttacking, new HasEnemy(this), "hasEnemy");
            // Placed ahead of the attack sequence, so it takes over whenever CanAttack fails.
            BevNodeSimpleFactory.CreateTerminalNode<RecordSkillFinishTime>(hasEnemy, new BevNodePreconditionNOT(new CanAttack(this))).SetBehavior(this);
            // Backs away if needed, chooses a skill, closes in, then attacks.
            BevNode attackEnemy = BevNodeSimpleFactory.CreateSequenceNode_NoInterval(hasEnemy);
            BevNodeSimpleFactory.CreateTerminalNode<RunAwayFromEnemyIfNeed>(attackEnemy).SetBehavior(this, MoveToTargetStrategy.Navigation);
            BevNodeSimpleFactory.CreateTerminalNode<SelectSkill>(attackEnemy).SetBehavior(this, false, false);
            BevNodeSimpleFactory.CreateTerminalNode<MoveToEnemy>(attackEnemy).SetBehavior(this, MoveToTargetStrategy.Navigation);
            BevNodeSimpleFactory.CreateTerminalNode<AttackEnemy>(attackEnemy).SetBehavior(this);

            // no enemy
            BevNode noEnemy = BevNodeSimpleFactory.CreatePrioritySelectorNode(isAutoAttacking, new BevNodePreconditionNOT(new HasEnemy(this)), "noEnemy");
            // Taken when the current group has no enemies: advances the group and walks to the
            // indicator in parallel.
            BevNode moveToCurrentGroup = BevNodeSimpleFactory.CreateParallelNode(noEnemy, ParallelFinishCondition.Or, new NoEnemyInCurrentGroup(this), "noEnemyInCurrentGroup");
            BevNodeSimpleFactory.CreateTerminalNode<NextMonsterGroup>(moveToCurrentGroup);
            BevNodeSimpleFactory.CreateTerminalNode<MoveToIndicator>(moveToCurrentGroup).SetBehavior(this);
            // Fallback when the current group still has enemies.
            BevNodeSimpleFactory.CreateTerminalNode<SearchEnemyInCurrentGroup>(noEnemy).SetBehavior(this);
        }

        private BevNode _CreatePVPBehavior()
        {
	        DungeonPlayType playType = CALTAVIA.Fight.StageManager.Instance.GetPlayType();
	        bool isCastEidolon = FightSettingMan.GetCastEidolonSkill(playType);
	        // False only for a tower play type whose owner is the host player.
	        bool manaullyRun = DungeonPlayTypeUtility.IsTower(playType) == false || this._host.GetOwnerPlayer() is HostPlayer == false;
            BevNode pvpRoot = BevNodeSimpleFactory.CreatePrioritySelectorNode(null, null, "pvpRoot");
            BevNodeSimpleFactory.CreateTerminalNode<RecordSkillFinishTime>(pvpRoot, new BevNodePreconditionNOT(new CanAttack(this))).SetBehavior(this); // 因为属性选择(部分普攻是可以多次点击的)，需要记录一下
            BevNode pvpAutoAttackRoot = BevNodeSimpleFactory.CreateSequenceNode_NoInterval(pvpRoot);
            BevNodeSimpleFactory.CreateTerminalNode<RunAwayFromEnemyIfNeed>(pvpAutoAttackRoot).SetBehavior(this, MoveToTargetStrategy.NoNavigation);
            // Passes true here, while every manual branch passes false.
            BevNodeSimpleFactory.CreateTerminalNode<SearchEnemy>(pvpAutoAttackRoot).SetBehavior(this, true);
            BevNodeSimpleFactory.CreateTerminalNode<SelectSkill>(pvpAutoAttackRoot).SetBehavior(this, manaullyRun, isCastEidolon);
            BevNodeSimpleFactory.CreateTerminalNode<MoveToEnemy>(pvpAutoAttackRoot).SetBehavior(this, MoveToTargetStrategy.NoNavigation);
            BevNodeSimpleFactory.CreateTerminalNode<AttackEnemy>(pvpAutoAttackRoot).SetBehavior(this);
            return pvpRoot;
        }
        
        /// <summary>
        /// Refuses input while talking, without a host, when the host's AI or ticking is off, and
        /// throughout PVP.
        /// </summary>
        private bool _CanNotAcceptInput()
        {
            // 没有 host，在F5刷新场景时会发生异常（必现）
            if (_curState == BevState.Talking) return true;
            else if ((_host == null || _host.IsAITicking() == false) || _host.IsTicking() == false) return true;
            else if (StageManager.Instance.IsPVP()) return true;
            return false;
        }
    }
}
