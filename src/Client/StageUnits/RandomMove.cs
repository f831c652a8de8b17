/*
 * Moves a battle unit's character in a random heading for a random duration. _OnStart draws the
 * duration from the descriptor range and a rotation from the fight random source. _Tick sends a
 * direction move event on each tick the character is idle or moving, and counts down the time.
 * Completion and interruption both send a stop event.
 */
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    public class RandomMove : Unique.ActionBase<RandomMoveDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.RandomMove;
            }
        }

        protected override void _OnStart()
        {
            var owner = _owner as BattleStageUnit;
            _actor = owner.Character;

            _time = _GetRandomSingle(_descriptor.time);
            _targetDirection = FightRandomMan.Instance.RandomRotation();
        }

        protected override void _Tick(float deltaTime)
        {
            // Time is decremented after input is sent, so a duration of 0.25 with 0.1 ticks sends
            // three move events and completes on the fourth tick.
            if (_time <= 0)
            {
                _Complete();
            }
            else
            {
                // Ticks spent in any other FSM state still use up the time, so that time is lost
                // rather than put off.
                if (_actor.GetFSMState() == CharacterFSMStateType.IDLE || _actor.GetFSMState() == CharacterFSMStateType.MOVE)
                {
                    using (var evnt = MoveEvent.Create(MoveEvent.Mode.Direction, _targetDirection.ToVector3()))
                    {
                        _actor.InputFSMEvent(evnt);
                    }
                }
                _time -= deltaTime;
            }
        }

        protected override void _OnCompleted()
        {
            _actor.InputFSMEvent(new StopMoveEvent());
        }

        protected override void _OnInterrupt()
        {
            _actor.InputFSMEvent(new StopMoveEvent());
        }

        protected override void _PrepareRecycle()
        {
            _actor = null;
        }

        private Character.Character _actor;
        private float _time;
        private FFRotation1 _targetDirection;
    }
}
