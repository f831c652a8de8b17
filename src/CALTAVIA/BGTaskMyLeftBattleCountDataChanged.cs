/*
 * Passes today's faction battle combat count and bought count, in that order, to
 * MyLeftBattleCountChanged subscribers, with this task as sender; null packets are ignored.
 */
using System;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskMyLeftBattleCountDataChanged : BackgroundSingletonTask<BGTaskMyLeftBattleCountDataChanged>
    {
        public event Action<object, int, int> MyLeftBattleCountChanged;

        private void OnFactionBattleRoleCombatTimeNotify(FactionBattleRoleCombatTimeNotify p)
        {
            if (p == null)
            {
                return;
            }

            if (MyLeftBattleCountChanged != null)
            {
                MyLeftBattleCountChanged(this, p.faction_battle_today_combat_time, p.faction_battle_today_buy_time);
            }
        }
    }
}
