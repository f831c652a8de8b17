/*
 * Tweens a battle unit's character to face a descriptor position over a random duration, and
 * completes once the time returned by the tween counts down below zero.
 */
using Client.Character;
using CALTAVIA;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    /// <summary>角色按指定时间旋转指定角度.</summary>
    public class RotateToPosition : Unique.ActionBase<RotateToPositionDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.RotateToPosition;
            }
        }

        protected override void _OnStart()
        {
            var owner = _owner as BattleStageUnit;
            Character.Character character = owner.Character;

            FFVector3 selfPos = character.Position;
            FFVector3 pos = _descriptor.position;

            if (_descriptor.selfSpace)
            {
                // In self space the position is treated as a local offset: it is rotated by the
                // character's rotation and added to the character's position; e.g. (0,0,1) becomes
                // the point that rotation carries (0,0,1) to, placed relative to the character.
                pos = character.Rotation * pos + selfPos;
            }

            _time = _GetRandomSingle(_descriptor.time);
            // The tween's returned duration replaces the drawn time, so the countdown follows the
            // actual turn.
            _time = character.TweenRotationToTarget(pos, _time,true);
        }

        protected override void _Tick(float deltaTime)
        {
            if (_time < 0)
                _Complete();
            else
                _time -= deltaTime;
        }

        protected override void _PrepareRecycle()
        {
        }

        private float _time;
    }
}
