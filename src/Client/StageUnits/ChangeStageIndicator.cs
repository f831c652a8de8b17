/*
 * Action that sets the stage hint indicator to the descriptor's index on start and completes on
 * its first tick.
 */
using CALTAVIA;
using Unique;

namespace Client.StageUnits
{
    public class ChangeStageIndicator : ActionBase<Metadata.ChangeStageIndicatorDescriptor>
    {
        public override CALTAVIA.ActionType type { get { return CALTAVIA.ActionType.ChangeStageIndicator; } }

        protected override void _OnStart()
        {
            Singleton<Client.Stages.StageHintManager>.Instance.SetIndicator(_descriptor.index);
        }

        /// <summary>
        /// Completion comes one tick after the indicator change rather than inside _OnStart.
        /// </summary>
        protected override void _Tick(float deltaTime)
        {
            _Complete();
        }

        protected override void _OnCompleted()
        {
        }

        protected override void _PrepareRecycle() { }
    }
}
