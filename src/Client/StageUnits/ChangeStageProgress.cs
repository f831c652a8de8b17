/*
 * Action that passes the descriptor's progress value to the stage hint manager on start. It
 * completes on its first tick.
 */
using CALTAVIA;
using Unique;

namespace Client.StageUnits
{
    public class ChangeStageProgress : ActionBase<Metadata.ChangeStageProgressDescriptor>
    {
        public override CALTAVIA.ActionType type { get { return CALTAVIA.ActionType.ChangeStageProgress; } }

        protected override void _OnStart()
        {
            Singleton<Client.Stages.StageHintManager>.Instance.SetProgress(_descriptor.progress);
        }

        protected override void _Tick(float deltaTime)
        {
            _Complete();
        }

        protected override void _PrepareRecycle() { }
    }
}
