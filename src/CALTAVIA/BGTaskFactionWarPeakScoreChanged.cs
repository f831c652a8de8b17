/*
 * Reports today's peak faction battle score for the role to FactionWarPeakScoreChanged
 * subscribers, with this task as sender; a null packet raises nothing.
 */
using System;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskFactionWarPeakScoreChanged : BackgroundSingletonTask<BGTaskFactionWarPeakScoreChanged>
    {
        public event Action<object, int> FactionWarPeakScoreChanged;

        private void OnFactionBattleRoleScorePeakNotify(FactionBattleRoleScorePeakNotify p)
        {
            if (p == null)
            {
                return;
            }

            if (FactionWarPeakScoreChanged != null)
            {
                FactionWarPeakScoreChanged(this, p.faction_battle_today_score_peak);
            }
        }
    }
}
