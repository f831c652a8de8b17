/*
 * Keeps the owning character standing still for a set time, optionally turning toward the context
 * target. _OnStart fixes the duration from the descriptor or the character template, plus an
 * optional random extra. _Tick stops any movement, re-aims at the target about every 0.2 seconds
 * of idle time, and completes once the elapsed time reaches the duration.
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
    /// 角色原地站立一定时间
    /// </summary>
    public class Idle : ActionBase
    {
        private Client.Character.Character _actor;
        private float _time;                    // 持续时间
        private float _idleTime;                // 实际持续时间
        private bool _faceToTarget;             // 是否需要朝向目标
        private ObjectData _target;
        /// <summary>
        /// Counts down between turns toward the target. When it drops below zero, a new 0.2-second
        /// rotation tween starts and the countdown resets to _faceNeedTime.
        /// </summary>
        private float _faceCooldown;
        private const float _faceNeedTime = 0.2f;

        public override ActionType type
        {
            get { return ActionType.Custom; }
        }

        protected override void _OnStart()
        {
            var descriptor = _descriptor as IdleDescriptor;
            _idleTime = descriptor.time;

            // Owners that are not a BattleStageUnit get no actor, so the action only counts time
            // and neither stops movement nor faces anyone.
            var stageUnit = _owner as BattleStageUnit;
            if (stageUnit != null)
            {
                _actor = stageUnit.Character;
                if (descriptor.useTemplate)
                {
                    _idleTime = _actor.GetCharacterData().IdleTime.Value32;
                }

                _faceToTarget = descriptor.faceToTarget;
                _target = _context.targetObject;
            }

            // Adds randomTime scaled by one random draw. For example, a base of 2 with randomTime
            // 1 and a draw of 0.5 gives 2.5 seconds.
            if (descriptor.randomTime > Single.Epsilon)
            {
                _idleTime += descriptor.randomTime * Singleton<FightRandomMan>.Instance.RandomSingle();
            }

            _time = 0.0f;
        }

        protected override void _Tick(float deltaTime)
        {
            if (_time < _idleTime)
            {
                if (_actor != null)
                {
                    if (_actor.GetFSMState() != CharacterFSMStateType.IDLE)
                    {
                        // A stop event is sent whenever the state is not IDLE. The state is read
                        // again right after, so facing can begin in the same tick if the stop took
                        // effect at once.
                        _actor.InputFSMEvent(new StopMoveEvent());
                    }

                    if (_actor.GetFSMState() == CharacterFSMStateType.IDLE)
                    {
                        if (_faceToTarget)
                        {
                            ISkillReceiver receiver = ActionHelper.GetSkillReceiver(_target);
                            if (receiver != null)
                            {
                                _faceCooldown -= deltaTime;
                                if (_faceCooldown < 0.0f)
                                {
                                    _faceCooldown = _faceNeedTime;
                                    _actor.TweenRotationToTarget(receiver.GetActorPosition(), _faceNeedTime, false);
                                }
                            }
                        }
                    }
                }

                // Time only advances while the duration is unfinished. Completion comes on the
                // first tick after the elapsed time reaches the duration, so a zero duration
                // completes on the first tick.
                _time += deltaTime;
            }
            else
                _Complete();
        }

        protected override void _OnCompleted()
        {
        }

        protected override void _PrepareRecycle()
        {
            _actor = null;
        }
    }
}
