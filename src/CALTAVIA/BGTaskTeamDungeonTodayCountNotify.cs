/*
 * Forwards team-dungeon daily count notifications to OnTeamDungeonCountChange when a delegate is
 * assigned; otherwise they are dropped.
 */
using System;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskTeamDungeonTodayCountNotify : BackgroundSingletonTask<BGTaskTeamDungeonTodayCountNotify>
    {
        public Action<TeamDungeonTodayCountNotify>          OnTeamDungeonCountChange;

        private void OnTeamDungeonTodayCountNotify(TeamDungeonTodayCountNotify p)
        {
            if (OnTeamDungeonCountChange != null)
            {
                OnTeamDungeonCountChange(p);
            }
        }
    }
}
