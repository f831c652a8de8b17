/*
 * Keeps a battle unit's character turning toward the context target for a random duration at a
 * random angular speed. Each tick turns by at most speed × deltaTime degrees, and snaps to face
 * the target when the remaining angle is smaller than that. The action completes once elapsed time
 * reaches the duration, and a destroyed target interrupts it.
 */
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    /// <summary>角色持续朝向行为</summary>
    public class RotateToCharacterDuration : Unique.ActionBase<RotateToCharacterDurationDescriptor>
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
            var owner = _owner as BattleStageUnit;
            _actor = owner.Character;
            ObjectData objectData = _context.targetObject;           
            if (objectData == null)
            {
                _Interrupt();
                return;
            }
            _targetObject = objectData.GetSimpleTransform();
            if (_targetObject == null)
            {
                _Interrupt();
                return;
            }

            // Elapsed time is reset here, because _PrepareRecycle does not reset it for pooled
            // instances.
            _ticktime = 0;

            _time = _GetRandomSingle(_descriptor.time);
            _speed = _GetRandomSingle(_descriptor.speed);         
        }

        protected override void _Tick(float deltaTime)
        {

            if (_ticktime >= _time)
            {
                _Complete();
                return;
            }
            else if (_targetObject.IsDestroyed)
            {
                _Interrupt();
                return;
            }
            FFVector3 pos = _actor.Position;
            FFVector3 targetPos = _targetObject.GetPosition();
            // Height is dropped from the target direction, so only horizontal facing is compared.
            FFVector3 targetDir = (targetPos - pos).NormalizedWithoutHeight();
            FFVector3 currentDir = _actor.Forward.ToVector3();
            
            float angel = _speed * deltaTime ;
            float delta = FFVector3.Angle(targetDir, currentDir);
            // E.g. speed 90 with a 0.1 s tick allows 9 degrees: a 5-degree gap snaps, and a
            // 30-degree gap turns by 9.
            if (angel >= delta)
            {
                _actor.Rotation = FFRotation1.LookAt(targetDir);
            }
            else
            {
                // The turn is applied toward whichever side the target lies on.
                var rotation = _actor.Rotation;
                // The positive turn is tried first; if it widens the gap beyond the angle before
                // the turn, the turn is redone from the saved rotation in the negative direction.
                _actor.Rotation = rotation * FFRotation1.FromDegree(angel);
                if (FFVector3.Angle(targetDir, _actor.Forward.ToVector3()) > delta)
                {
                    _actor.Rotation = rotation * FFRotation1.FromDegree(-angel);
                }
            }

            // Time is added after the turn, so the first tick always turns, and completion is
            // checked at the start of the next tick.
            _ticktime += deltaTime;
        }

        protected override void _PrepareRecycle()
        {
            _targetObject = null;
            _actor = null;
        }

        private float _ticktime;
        private float _time;
        private float _speed;

        private Character.Character _actor;
        private ITransformObject _targetObject;
    }
}
