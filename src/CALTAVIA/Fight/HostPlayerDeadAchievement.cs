/*
 * Becomes completed once a HostPlayerDead event is received after Subscribe. SyncCurrent resets
 * the flag to false and nothing else clears it, so one death keeps the result true until the next
 * sync.
 */
using UnityEngine;

namespace CALTAVIA.Fight
{
    public class HostPlayerDeadAchievement : SubAchievement
    {
        /// <summary>
        /// False from construction; only the event handler sets it to true.
        /// </summary>
        private bool _dead;

        public HostPlayerDeadAchievement( StageSubAchievementDescriptor descriptor ) : base( descriptor )
        {
        }

        public override void SyncCurrent()
        {
            _dead = false;
        }

        public override void Subscribe()
        {
            _SubscribeEvent( Metadata.StageEventType.HostPlayerDead, _OnHostPlayerDead );
        }

        private void _OnHostPlayerDead( Client.StageEvent args )
        {
            _dead = true;
        }

        public override bool IsCompleted
        {
            get
            {
                return _dead;
            }
        }

        public override string ToString()
        {
            return string.Format( "type={0}, completed={1}, _dead={2}", GetType().Name, IsCompleted, _dead );
        }
    }
}
