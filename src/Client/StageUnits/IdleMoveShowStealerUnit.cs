/*
 * Keeps a character near its target for a set time after a theft, sometimes first walking to an
 * allocated spot around the target and then turning to face it. _OnStart computes the duration as
 * Idle does and resolves the target, interrupting if there is none. When a random draw is at most
 * moveProbability, it allocates a position through CharacterPositionMan and starts a
 * MoveToAllocatedPos navigation toward it. _Tick drives that walk with step events until it
 * finishes, then idles and faces the target. After the duration ends, it waits for the last
 * rotation tween to run out before completing.
 */
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using System;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
    /// <summary>
    /// 偷东西后等待并且走动的动作
    /// </summary>
    public class IdleMoveShowStealerUnit : ActionBase
    {
        private Client.Character.Character _actor;
        private float _time;                    // 持续时间
        private float _idleTime;                // 实际持续时间
        private bool _faceToTarget;             // 是否需要朝向目标
        private Client.Character.Character _target;
        private float _faceCooldown;
        /// <summary>
        /// True while the walk to the allocated position is in progress. It is cleared when the
        /// walk finishes, when no position could be allocated, and on every start.
        /// </summary>
        private bool _needMove;
        private const float _faceNeedTime = 0.2f;
        /// <summary>
        /// Created only when a walk is started and null otherwise; the completion and interrupt
        /// hooks check it before disposing it.
        /// </summary>
        private MoveToAllocatedPos _moveProcessor;

        public override ActionType type
        {
            get { return ActionType.IdleMoveShowStealerUnit; }
        }

        protected override void _OnStart()
        {
            var stageUnit = _owner as BattleStageUnit;
            _actor = stageUnit.Character;
            var descriptor = _descriptor as IdleMoveShowStealerUnitDescriptor;
            _idleTime = descriptor.time;

            if (descriptor.useTemplate)
            {
                _idleTime = _actor.GetCharacterData().IdleTime.Value32;
            }
            
            if (descriptor.randomTime > Single.Epsilon)
            {
                _idleTime += descriptor.randomTime * Singleton<FightRandomMan>.Instance.RandomSingle();
            }

            _time = 0.0f;
            _faceToTarget = descriptor.faceToTarget;
            _target = ActionHelper.GetCharacter(_context.targetObject);
            _needMove = false;
            _moveProcessor = null;

            if (_target == null)
            {
                _Interrupt();
                return;
            }
            if (Singleton<FightRandomMan>.Instance.RandomSingle() <= descriptor.moveProbability)
                _needMove = true;

            if (_needMove)
            {
                int skillID = _context.selectedSkillID;
                Skill skill = _actor.GetSkillProcessor().GetSkill(skillID);
                // The stop distance defaults to 3 when the selected skill is not found. Otherwise
                // it is 90% of the skill radius plus the target's radius; for example, a radius of
                // 2 and a target radius of 0.5 give 2.25.
                float stopDistance = 3f;
                if(skill != null)
                    stopDistance = (skill.Radius + _target.GetActorRadius()) * 0.9f;

                FFVector3 allocatedPos;
                if (Singleton<CharacterPositionMan>.Instance.AllocatePosition(_actor, _target, stopDistance, out allocatedPos, true))
                {
                    // The allocated point is replaced by a reachable position computed from the
                    // actor's current position before navigation starts.
                    allocatedPos = StageManager.GetReachablePosition(_actor.Position, allocatedPos, _actor.Radius, 0f);
                    _moveProcessor = MoveToAllocatedPos.Create(_actor, _target, stopDistance);
                    _moveProcessor.Start(allocatedPos, true, MoveToTargetStrategy.Navigation);
                }
                else
                {
                    // When no position can be allocated, the unit simply idles for the whole
                    // duration.
                    _needMove = false;
                }
            }
        }

        protected override void _Tick(float deltaTime)
        {
            if (_time < _idleTime)
            {
                if (_needMove)
                {
                    FFVector3 nextPos = _moveProcessor.Tick(deltaTime);
                    if (_moveProcessor.Finished)
                    {
                        _needMove = false;
                        // On the tick the walk finishes, that tick's delta is spent idling, so
                        // facing can start at once.
                        _Idle(deltaTime);
                    }
                    else
                    {
                        using (var e = MoveEvent.Create(MoveEvent.Mode.Step, nextPos - _actor.Position))
                        {
                            _actor.InputFSMEvent(e);
                        }
                    }
                }
                else
                {
                    _Idle(deltaTime);
                }
                
                _time += deltaTime;
                // When this tick used up the duration, one more idle pass runs, so the final turn
                // toward the target is issued before the waiting phase.
                if(_time >= _idleTime)
                {
                    _Idle(deltaTime);
                }
            }
            else
            {
                // Once the duration is over, _faceCooldown holds the remaining time of the last
                // rotation tween, and completion waits until it is no longer positive.
                _faceCooldown -= deltaTime;
                if(_faceCooldown > 0.0f)
                    return;

                _Complete();
            }
        }

        private void _Idle(float deltaTime)
        {
            if (_actor.GetFSMState() != CharacterFSMStateType.IDLE)
            {
                _actor.InputFSMEvent(new StopMoveEvent());
            }
            else
            {
                if (_faceToTarget)
                {
                    if(_target != null)
                    {
                        _faceCooldown -= deltaTime;
                        if(_faceCooldown < 0.0f)
                        {
                            FFRotation1 oriRotation = _actor.Rotation;
                            FFRotation1 targetlRotation = FFRotation1.LookFromTo(_actor.Position, _target.GetActorPosition(), _actor.Rotation);
                            var angle = FFMathf.Abs(FFVector3.Angle(oriRotation.ToVector3().NormalizedWithoutHeight(), targetlRotation.ToVector3().NormalizedWithoutHeight()));
                            // _faceCooldown takes the tween's returned duration rather than the
                            // fixed 0.2, so the next turn waits for this one to end. The third
                            // argument is true only when the angle between the height-free
                            // directions, as FFVector3.Angle measures it, exceeds 10.
                            _faceCooldown = _actor.TweenRotationToTarget(_target.GetActorPosition(), _faceNeedTime, angle > 10);
                        }
                    }
                }
            }
        }

        protected override void _OnCompleted()
        {
            // Disposed on both completion and interrupt, so a started walk never outlives the
            // action.
            if(_moveProcessor != null)
                _moveProcessor.Dispose();
        }

        protected override void _OnInterrupt()
        {
            if (_moveProcessor != null)
                _moveProcessor.Dispose();
        }

        protected override void _PrepareRecycle()
        {
            _actor = null;
        }
    }
}
