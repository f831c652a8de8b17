/*
 * Action that switches the footstep sound effect and completes inside _OnStart, so it needs no
 * tick.
 */
using CALTAVIA;
using Unique;

namespace Client.StageUnits
{
    public class ChangeFootStepEvent : ActionBase<Metadata.ChangeFootStepEventDescriptor>
    {
        public override CALTAVIA.ActionType type { get { return CALTAVIA.ActionType.ChangeFootStepEvent; } }

        protected override void _OnStart()
        {
            string eventName = _descriptor.eventName;
            // With useTemplate set, the descriptor's eventName is ignored and the stage's current
            // footstep event is used instead.
            if (_descriptor.useTemplate)
            {
                eventName = CALTAVIA.Fight.StageManager.Instance.CurrentFootStepEvent;
            }

            Singleton<FightAudioManager>.Instance.ChangeFootStepSFX(eventName);

            _Complete();
        }

        protected override void _PrepareRecycle() { }
    }
}
