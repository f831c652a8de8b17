/*
 * Moves the owning character toward the context's target character until it is within a stop
 * distance, then turns it to face the target and completes when the turn is over. _OnStart
 * resolves both characters and the stop distance. If the character is already in range it starts
 * turning at once; otherwise it starts a MoveToAllocatedPos navigation. _Tick sends navigation
 * steps as move events, switches to turning when the processor finishes, and interrupts whenever
 * the target is no longer active.
 */
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
    /// <summary>
    /// 向指定角色移动的指令
    /// </summary>
    public class MoveToCharacter : ActionBase
    {
        private Client.Character.Character _actor;              // 移动角色
        private Client.Character.Character _target;             // 目标角色
        private MoveToAllocatedPos _processer;                  // 移动处理类
        private bool _inStopDistance;                           // 是否已经达到停止距离
        private float _rotateRemainTime = 0;                    // 剩余的旋转时间

        public override ActionType type
        {
            get { return ActionType.MoveToCharacter; }
        }

        protected override void _OnStart()
        {
            var stageUnit = _owner as BattleStageUnit;
            _actor = stageUnit.Character;
            var descriptor = _descriptor as MoveToCharacterDescriptor;
            var target = _context.targetObject;

            // A missing actor, a missing or invalid target object, or a target that does not
            // resolve to a character interrupts the action before any movement.
            if (_actor == null || target == null || target.IsInvaild())
            {
                _Interrupt();
                return;
            }

            _target = ActionHelper.GetCharacter(target);
            if (_target == null)
            {
                _Interrupt();
                return;
            }

            // 计算停止移动的距离
            float stopDistance = 3f;
            // The stop distance starts at 3 and only the two handled conditions change it; any
            // other stopCondition keeps 3.
            switch (descriptor.stopCondition)
            {
                case StopCondition.SpecialDistance:
                {
                    stopDistance = descriptor.stopDistance;
                }
                break;
                case StopCondition.IntoSkillRange:
                {
                    int skillId = _context.selectedSkillID;
                    // A skill ID of 0 means no skill was selected, so the next normal attack is
                    // used instead.
                    if (skillId == 0)
                    {
                        skillId = _actor.GetNextNormalAttackSkill();
                    }

                    Skill skill = _actor.GetSkillProcessor().GetSkill(skillId);
                    if (skill != null)
                    {
                        // The stop distance is 90% of the skill radius plus the target radius; a
                        // radius of 2 and a target radius of 1 give 2.7. A negative result is
                        // raised to 0.
                        stopDistance = (skill.Radius + _target.GetActorRadius()) * 0.9f;

                        if (stopDistance < 0f)
                            stopDistance = 0f;
                    }
                    else
                    {
                        // A missing skill always interrupts the action, but only a positive
                        // unknown ID is logged, with the character and the skill ID.
                        if (skillId > 0)
                            LogMan.Error("{0} 角色技能表中没有技能{1}", StageUnitManager.Instance.GetStageUnitInfo(_owner.GetObjectData()), skillId);
                        _Interrupt();
                        return;
                    }
                }
                break;
            }

            // Compares the center-to-center distance with the stop distance. If the character is
            // already inside it, it only turns, and no processor is created.
            if ((_actor.Position - _target.Position).magnitude < stopDistance)
            {
                _inStopDistance = true;
                // TweenRotationToTarget returns the time the turn takes, which _Tick counts down
                // before completing.
                _rotateRemainTime = _actor.TweenRotationToTarget(_target.Position);
            }
            else
            {
                _processer = MoveToAllocatedPos.Create(_actor, _target, stopDistance);
                _processer.Start(MoveToTargetStrategy.Navigation);
                _inStopDistance = false;
            }
        }

        protected override void _Tick(float deltaTime)
        {
            // Target activity is checked on every tick, in both the moving phase and the turning
            // phase.
            if(!_target.IsActive())
            {
                _Interrupt();
            }
            else if (!_inStopDistance)
            {
                FFVector3 nextPos = _processer.Tick(deltaTime);
                if (_processer.Finished)
                {
                    // The processor is stopped here but kept until completion or interrupt
                    // disposes of it.
                    _processer.Stop();
                    _inStopDistance = true;
                    _rotateRemainTime = _actor.TweenRotationToTarget(_target.Position);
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
                _rotateRemainTime -= deltaTime;
                // Completes once the remaining turn time drops below zero.
                if (_rotateRemainTime < 0)
                    _Complete();
            }
        }

        protected override void _OnCompleted()
        {
            if (_processer != null)
            {
                _processer.Dispose();
                _processer = null;
            }
        }

        protected override void _OnInterrupt()
        {
            if (_processer != null)
            {
                _processer.Dispose();
                _processer = null;
            }
        }

        protected override void _PrepareRecycle()
        {
            _actor = null;
            _target = null;
        }
    }
}
