/*
 * Action that switches the fight UI into play mode and completes at once; StopStagePlayMode calls
 * the matching StopPlayMode.
 */
using CALTAVIA;
using Unique;

namespace Client.StageUnits
{
    public class StartStagePlayMode : ActionBase<Metadata.StartPlayModeDescriptor>
    {
        public override CALTAVIA.ActionType type { get { return CALTAVIA.ActionType.StartPlayMode; } }

        protected override void _OnStart()
        {
            Singleton<FightUIManager>.Instance.StartPlayMode();
            _Complete();
        }

        protected override void _OnCompleted()
        {
        }

        protected override void _PrepareRecycle() { }
    }
}
