/*
 * Walks the owning character along the current stage template's chain of indicator positions, from
 * a start index to the last indicator. _OnStart picks the start index, checks that it exists, and
 * allocates a NavigationAgent toward that indicator. Each _Tick records the current index on the
 * character, retargets the agent to the next indicator on arrival, and sends the agent's next step
 * to the character as a direction move event. Completion and interrupt stop the character and
 * release the agent.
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
    /// 通过指引移动的指令
    /// </summary>
    public class MoveByIndicator : ActionBase<MoveByIndicatorDescriptor>
    {
        private Client.Character.Character _actor;
        private Metadata.StageTemplate _template;
        private CALTAVIA.FFFight.NavigationAgent _agent = null;
        private int _startIndex;
        private int _currentIndex;

        public override ActionType type
        {
            get { return ActionType.MoveByIndicator; }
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

            if (StageManager.Instance.CurrentStage == null)
            {
                _Interrupt();
                return;
            }

            _template = StageManager.Instance.CurrentStage.template;
            // The start is the larger of the character's stored indicator index and the
            // descriptor's, so progress never goes back. With a stored index of 3 and a startIndex
            // of 1, walking resumes at 3.
            _startIndex = System.Math.Max(_actor.TargetIndicatorIndex, _descriptor.startIndex);
            _currentIndex = _startIndex;

            // A missing indicator array, or a start index at or past its end, interrupts the
            // action; for example, index 5 on a 5-element array.
            if (_template.Indicator == null || !(_template.Indicator.Length > _startIndex))
            {
                _Interrupt();
                return;
            }

            var endIndicator = _template.Indicator[_currentIndex];
            _agent = CALTAVIA.FFFight.NavigationAgent.Alloc(_actor.Position, endIndicator.position, CALTAVIA.FFFight.NavigationAgent.PolicyMoveToStaticPosition);
        }

        protected override void _Tick(float deltaTime)
        {
            // Stored on every tick so a later indicator action resumes from here.
            _actor.TargetIndicatorIndex = _currentIndex;

            if (_agent.IsComplete()) // to the end
            {
                // Completes once the last indicator is reached. With 4 indicators, the action
                // completes when the agent finishes at index 3.
                if (++_currentIndex >= _template.Indicator.Length)
                {
                    _Complete();
                    return;
                }

                var endIndicator = _template.Indicator[_currentIndex];
                // On arrival, the agent is pointed at the next indicator and advanced one step
                // before the regular step below runs.
                _agent.UpdateTargetPos(deltaTime, endIndicator.position, true);
                var calculatedPos = _agent.MoveStep(deltaTime * _actor.MoveSpeed);
                _agent.OnMoved(calculatedPos);
            }

            var now = _actor.Position;
            // The agent is synced to the character's actual position before stepping, because the
            // character may not have moved exactly as requested.
            _agent.OnMoved(now);
            var pos = _agent.MoveStep(deltaTime * _actor.MoveSpeed);
            using (var e = MoveEvent.Create(MoveEvent.Mode.Direction, pos - now))
            {
                _actor.InputFSMEvent(e);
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
            CALTAVIA.FFFight.NavigationAgent.DeallocAndSetNull(ref _agent);
        }

        protected override void _PrepareRecycle()
        {
            _actor = null;
        }
    }
}
