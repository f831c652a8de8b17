/*
 * Walks the owning character straight along its current facing for a randomized duration. _OnStart
 * draws the duration through _GetRandomSingle from the descriptor time. Each _Tick sends a
 * direction move event while the character is idle or already moving, then counts the time down.
 * Both completion and interrupt send a stop event.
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
    /// 无目标的随机移动的指令
    /// </summary>
    public class Move : ActionBase<MoveDescriptor>
    {
        private Client.Character.Character _actor;
        private float _time;
        private FFVector3 _targetDir;

        public override ActionType type
        {
            get { return ActionType.RandomMove; }
        }

        protected override void _OnStart()
        {
            var stageUnit = _owner as BattleStageUnit;
            _actor = stageUnit.Character;

            _time = _GetRandomSingle(_descriptor.time);
        }

        protected override void _Tick(float deltaTime)
        {
            // Completion is checked before the countdown, so it lands one tick after the time runs
            // out. A drawn time of 0 or less completes on the first tick.
            if (_time <= 0.0f)
            {
                _Complete();
            }
            else
            {
                // In any other FSM state no move is sent, but the time still runs down.
                if (_actor.GetFSMState() == CharacterFSMStateType.IDLE || _actor.GetFSMState() == CharacterFSMStateType.MOVE)
                {
                    using (var e = MoveEvent.Create(MoveEvent.Mode.Direction, _actor.Forward.ToVector3()))
                    {
                        _actor.InputFSMEvent(e);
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
    }
}
