/*
 * Starts a movie from the descriptor's path, with subtitles as configured, and completes in the
 * same call, so later actions do not wait for playback.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    public class PlayMovie : Unique.ActionBase<PlayMovieDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.PlayMovie;
            }
        }

        protected override void _OnStart()
        {
            Singleton<FightAnimationManager>.Instance.PlayMovie(_descriptor.moviePath, _descriptor.enableSubtitle);
            _Complete();
        }

        protected override void _PrepareRecycle()
        {
        }
    }
}
