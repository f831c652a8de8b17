/*
 * Action that tells the fight UI to stop play mode and completes in the same call, the counterpart
 * of StartStagePlayMode.
 */
using CALTAVIA;
using Unique;

namespace Client.StageUnits
{
    public class StopStagePlayMode : ActionBase<Metadata.StopPlayModeDescriptor>
    {
        public override CALTAVIA.ActionType type { get { return CALTAVIA.ActionType.StopPlayMode; } }

        protected override void _OnStart()
        {
            Singleton<FightUIManager>.Instance.StopPlayMode();
            _Complete();
        }

        protected override void _OnCompleted()
        {
        }

        protected override void _PrepareRecycle() { }
    }
}
