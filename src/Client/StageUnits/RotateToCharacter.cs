/*
 * Turns a battle unit's character toward the context target, or toward the host leader's stage
 * unit when rotateToLeader is set and that leader exists. _OnStart tweens the turn over a random
 * time and stores the time the tween returns. _Tick counts that time down and, once it goes
 * negative, calls _Rotate(0) to set the final facing directly before completing. A missing target
 * interrupts in either call.
 */
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
    /// <summary>角色按指定时间旋转指定角度，角色朝向计算使用背后攻击的判定方式.</summary>
    public class RotateToCharacter : Unique.ActionBase<RotateToCharacterDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.RotateToCharacter;
            }
        }

        protected override void _OnStart()
        {
            _time = _GetRandomSingle(_descriptor.time);
            _Rotate(_time);
        }

        protected override void _Tick(float deltaTime)
        {
            if (_time < 0)
            {
                //不见得所有情况下都需要从tween中返回最后的位置，但是目前的时间距离为固定值，而且逻辑中按照一次性到位执行，为了显示一致性，这边先做修正
                _Rotate(0);
                _Complete();
            }
            else
                _time -= deltaTime;
        }

        protected override void _PrepareRecycle()
        {
        }

        private void _Rotate(float time)
        {
            var owner = _owner as BattleStageUnit;
            Character.Character character = owner.Character;
            ///策划需求，使用战斗单位的行动方来完成。
            ObjectData objectData = _context.targetObject;

            if (_descriptor.rotateToLeader)
            {
                Hero hostLeader = HeroManager.Instance.GetHostLeader();
                // Without a leader or its stage unit, the context target is used instead.
                if (hostLeader != null && hostLeader.stageUnit != null)
                {
                    objectData = hostLeader.stageUnit.ObjectData;
                }
            }

            if (objectData == null)
            {
                _Interrupt();
                return;
            }
            ITransformObject targetGo = objectData.GetSimpleTransform();
            if (targetGo == null)
            {
                _Interrupt();
                return;
            }


            // A zero time sets the facing at once with LookFromTo; any other value tweens and
            // overwrites _time with the duration the tween returns.
            if (time.IsZero())
            {
                FFRotation1 r = FFRotation1.LookFromTo(character.Position, targetGo.GetPosition(), character.Rotation);
                character.Rotation = r;
            }
            else
                _time = character.TweenRotationToTarget(targetGo.GetPosition(), time,true);
        }

        private float _time;
    }
}
