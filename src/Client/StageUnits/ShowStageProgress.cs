/*
 * Action that asks the stage hint manager to show progress on start and completes on its first
 * tick. It derives from the untyped ActionBase and uses no descriptor.
 */
using CALTAVIA;
using Unique;

namespace Client.StageUnits
{
    public class ShowStageProgress : ActionBase
    {
        public override CALTAVIA.ActionType type { get { return CALTAVIA.ActionType.ShowStageProgress; } }

        protected override void _OnStart()
        {
            Singleton<Client.Stages.StageHintManager>.Instance.ShowProgress();

        }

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
