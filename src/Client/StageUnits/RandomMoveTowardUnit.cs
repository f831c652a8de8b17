/*
 * Moves a battle unit's character for a random time, in a heading aimed at the context target and
 * offset by a random angle from the descriptor range. The action may already be completed after
 * base._OnStart of RandomDoActionBase, and then setup is skipped. _Tick sends a direction move
 * event on every tick, whatever the FSM state, until the time runs out. Completion and
 * interruption send a stop event when a character was resolved.
 */
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique.StageUnits;

namespace Client.StageUnits
{
    public class RandomMoveTowardUnit : Unique.RandomDoActionBase<RandomMoveTowardUnitDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.RandomMoveTowardUnit;
            }
        }

        protected override void _OnStart()
        {
            base._OnStart();
            if (IsCompleted)
                return;
            
            ObjectData objectData = _context.targetObject;
            if (objectData == null)
            {
                _Interrupt();
                return;
            }
            // The target must resolve to a transform object in the stage unit manager; its
            // position is read only here, so later movement of the target is not followed.
            var target = Singleton<StageUnitManager>.Instance.GetSimpleTransformObject(objectData);
            if (target == null)
            {
                _Interrupt();
                return;
            }

            var owner = _owner as BattleStageUnit;
            _actor = owner.Character;
            

            _time = _GetRandomSingle(_descriptor.time);
            // The random offset rotation is multiplied onto the rotation that faces from the actor
            // to the target.
            _targetDir = FightRandomMan.Instance.RandomRotation(_descriptor.angel.min, _descriptor.angel.max) * FFRotation1.LookFromTo(_actor.Position, target.GetPosition(), _actor.Rotation);
        }

        protected override void _Tick(float deltaTime)
        {
            if (_time <= 0)
            {
                _Complete();
            }
            else
            {
                using (var evnt = MoveEvent.Create(MoveEvent.Mode.Direction, _targetDir.ToVector3()))
                {
                    _actor.InputFSMEvent(evnt);
                }

                _time -= deltaTime;
            }
        }

        protected override void _OnCompleted()
        {

            if (_actor != null)
                _actor.InputFSMEvent(new StopMoveEvent());
        }

        protected override void _OnInterrupt()
        {
            if (_actor != null)
                _actor.InputFSMEvent(new StopMoveEvent());
        }

        protected override void _PrepareRecycle()
        {
            _actor = null;
            
        }

        private Character.Character _actor;

        private float _time;
        private FFRotation1 _targetDir;
    }
}
