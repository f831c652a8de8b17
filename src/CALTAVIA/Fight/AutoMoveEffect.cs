using System;
using System.Collections.Generic;
using Client.Character;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A timed move of the caster along direction, at the data's Speed growing by Acceleration
    /// per second. FollowTarget turns the direction toward the skill's receiver on every tick
    /// (toward the point behind it with Backstab). The move stops early when the receiver dies
    /// (StopWhenTargetDead), when the receiver is reached (StopWhenDetectTarget), when an enemy
    /// touches the caster (StopWhenDetectEnemy) or when the caster is blocked (StopWhenDetectWall);
    /// with InterruptSkillWhenStop such a stop also interrupts the skill.
    /// </summary>
    public class AutoMoveEffect : Effect
    {
        public FFVector3 direction;

        private float _speed;
        private readonly List<ISkillReceiver> _enemies = new List<ISkillReceiver>();

        public override void OnStateStart()
        {
            AutoMoveEffectData data = Data as AutoMoveEffectData;
            _speed = data != null ? data.Speed : 0f;
        }

        public override bool OnStateTick(float deltaTime)
        {
            Character mover = _caster as Character;
            AutoMoveEffectData data = Data as AutoMoveEffectData;
            if (mover == null || data == null || !mover.IsActive())
                return false;

            ISkillReceiver target = _receiver != null && _receiver.GetID() != mover.GetID() ? _receiver : null;
            Character targetCharacter = target as Character;

            if (data.StopWhenTargetDead && targetCharacter != null && (targetCharacter.IsDead() || targetCharacter.HPIsZero()))
                return _Stop(mover, data);

            if (data.FollowTarget && target != null)
            {
                FFVector3 dest = target.GetActorPosition();
                if (data.Backstab)
                {
                    FFVector3 back = target.GetActorRotation() * FFVector3.back;
                    back.y = 0;
                    dest = dest + back.normalized * (target.GetActorRadius() + mover.GetActorRadius());
                }
                FFVector3 toDest = dest - mover.GetActorPosition();
                toDest.y = 0;
                if (!Unique.ExtendedFloat.IsZero(toDest.magnitude))
                    direction = toDest.normalized;
            }

            float time = Math.Min(deltaTime, Math.Max(0f, EffectiveTime - CurrentTime));
            float step = _speed * time;
            _speed += data.Acceleration * time;

            if (data.StopWhenDetectTarget && target != null &&
                FFVector3.DistanceIgnoreY(mover.GetActorPosition(), target.GetActorPosition()) <= mover.GetActorRadius() + target.GetActorRadius())
                return _Stop(mover, data);

            FFVector3 oldPosition = mover.GetActorPosition();
            mover.PhysicsMove(direction * step);

            // Blocked: the caster covered less than half of the step it was given.
            if (data.StopWhenDetectWall && step > 0f &&
                FFVector3.DistanceIgnoreY(oldPosition, mover.GetActorPosition()) < step * 0.5f)
                return _Stop(mover, data);

            if (data.StopWhenDetectEnemy)
            {
                _enemies.Clear();
                FFVector3 position = mover.GetActorPosition();
                SkillReceiverCollector.Collect(position, position, mover, EffectTargetType.Enemy, EffectAreaType.Circle, mover.GetActorRadius(), 0f, _enemies);
                bool touched = _enemies.Count > 0;
                _enemies.Clear();
                if (touched)
                    return _Stop(mover, data);
            }
            return true;
        }

        public override void OnPreRecycle()
        {
            direction = FFVector3.zero;
            _speed = 0f;
            _enemies.Clear();
            base.OnPreRecycle();
        }

        private bool _Stop(Character mover, AutoMoveEffectData data)
        {
            if (data.InterruptSkillWhenStop && _skill != null)
                mover.InterruptSkill(_skill.ID);
            return false;
        }
    }
}
