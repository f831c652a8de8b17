/*
 * Posts the descriptor's stage audio event with its two parameters through the fight audio manager
 * and completes in the same call; _PrepareRecycle has nothing to reset because the action keeps no
 * state.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    public class PostStageAudioEvent : Unique.ActionBase<PostStageAudioEventDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.PostStageAudioEvent;
            }
        }

        protected override void _OnStart()
        {
            Singleton<FightAudioManager>.Instance.PostStageAudioEvent(_descriptor.audioEvent, _descriptor.param1, _descriptor.param2);
            _Complete();
        }

        protected override void _PrepareRecycle()
        {
        }
    }
}
