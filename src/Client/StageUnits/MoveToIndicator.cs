/*
 * Walks the owning character to one indicator position of the current stage template and completes
 * on arrival. _OnStart chooses the index, checks that it exists, and allocates a NavigationAgent
 * toward that indicator. Each _Tick records the index on the character, syncs the agent to the
 * character's real position, and sends the next agent step as a direction move event. Completion
 * and interrupt stop the character and release the agent.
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
    /// 向指示器移动的指令
    /// </summary>
    public class MoveToIndicator : ActionBase<MoveToIndicatorDescriptor>
    {
        private Client.Character.Character _actor;
        private Metadata.StageTemplate _template;
        private CALTAVIA.FFFight.NavigationAgent _agent = null;
        private int _startIndex;
        private int _currentIndex;

        public override ActionType type
        {
            get { return ActionType.MoveToIndicator; }
        }

        protected override void _OnStart()
        {
            var stageUnit = _owner as BattleStageUnit;
            _actor = stageUnit.Character;

            if (_actor == null)
            {
                _Interrupt();
                return;
            }

            if(StageManager.Instance.CurrentStage == null)
            {
                _Interrupt();
                return;
            }

            _template = StageManager.Instance.CurrentStage.template;

            // The index is the larger of the character's stored indicator index and toIndex, so a
            // character already past toIndex heads for its stored index instead. For example, with
            // a stored index of 4 and a toIndex of 2, the target is indicator 4.
            _startIndex = System.Math.Max(_actor.TargetIndicatorIndex, _descriptor.toIndex);
            _currentIndex = _startIndex;
            // An index at or past the array length interrupts the action; the indicator array is
            // expected to be non-null here.
            if (!(_template.Indicator.Length > _startIndex))
            {
                _Interrupt();
                return;
            }

            var endIndicator = _template.Indicator[_currentIndex];
            _agent = CALTAVIA.FFFight.NavigationAgent.Alloc(_actor.Position, endIndicator.position, CALTAVIA.FFFight.NavigationAgent.PolicyMoveToStaticPosition);
        }

        protected override void _Tick(float deltaTime)
        {
            // Stored on every tick so later indicator actions resume from this index.
            _actor.TargetIndicatorIndex = _currentIndex;

            if (_agent.IsComplete()) // to the end
            {
                _Complete();
            }
            else
            {
                var now = _actor.Position;
                _agent.OnMoved(now);
                // The step length is move speed times delta; for example, a speed of 5 over 0.1
                // seconds asks for 0.5 units.
                var pos = _agent.MoveStep(deltaTime * _actor.MoveSpeed);
                using(var e = MoveEvent.Create(MoveEvent.Mode.Direction, pos - now))
                {
                    _actor.InputFSMEvent(e);
                }
            }
        }

        protected override void _OnCompleted()
        {
            _actor.InputFSMEvent(new StopMoveEvent());
            CALTAVIA.FFFight.NavigationAgent.DeallocAndSetNull(ref _agent);
        }

        protected override void _OnInterrupt()
        {
            if (_actor != null)
                _actor.InputFSMEvent(new StopMoveEvent());
            // The actor may be null here when _OnStart interrupted before a character was found.
            CALTAVIA.FFFight.NavigationAgent.DeallocAndSetNull(ref _agent);
        }

        protected override void _PrepareRecycle()
        {
            _actor = null;
        }
    }
}
