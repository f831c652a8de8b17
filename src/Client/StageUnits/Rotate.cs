/*
 * Turns a battle unit's character by a random angle from the descriptor, relative to its current
 * rotation, tweening over a random duration. The tween returns the time it actually uses, which
 * _Tick counts down; an interruption snaps straight to the target rotation.
 */
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    /// <summary>角色按给定角度旋转指定时间。</summary>
    public class Rotate : Unique.ActionBase<RotateDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.Rotate;
            }
        }

        protected override void _OnStart()
        {
            var owner = _owner as BattleStageUnit;
            _actor = owner.Character;

            _targetRotation = FFRotation1.FromDegree(_GetRandomSingle(_descriptor.angle)) * _actor.Rotation;

            _time = _GetRandomSingle(_descriptor.time);
            // The returned time replaces the drawn one, so the countdown matches the tween.
            _time = _actor.TweenMoveRotation(_targetRotation, _time);
        }

        protected override void _OnInterrupt()
        {
            _actor.Rotation = _targetRotation;
        }

        protected override void _Tick(float deltaTime)
        {
            // Completion needs the time to go below zero, one tick after it reaches exactly zero.
            if (_time < 0)
                _Complete();
            else
                _time -= deltaTime;
        }

        protected override void _PrepareRecycle()
        {
            _actor = null;
        }

        private Character.Character _actor;
        private FFRotation1 _targetRotation;
        private float _time;
    }
}
