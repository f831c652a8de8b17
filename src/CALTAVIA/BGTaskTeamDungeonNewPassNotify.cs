/*
 * Forwards team-dungeon new-pass notifications to OnTeamDungeonNewPassChange when a delegate is
 * assigned; otherwise they are dropped.
 */
using System;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskTeamDungeonNewPassNotify : BackgroundSingletonTask<BGTaskTeamDungeonNewPassNotify>
    {
        public Action<TeamDungeonNewPassNotify>          OnTeamDungeonNewPassChange;

        private void OnTeamDungeonNewPassNotify(TeamDungeonNewPassNotify p)
        {
            if (OnTeamDungeonNewPassChange != null)
            {
                OnTeamDungeonNewPassChange(p);
            }
        }
    }
}
