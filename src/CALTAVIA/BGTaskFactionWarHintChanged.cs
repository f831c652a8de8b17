/*
 * Passes the fort-position and battle-record flags from a faction battle red-dot packet to
 * FactionWarHintChanged subscribers, with this task as sender; null packets are skipped.
 */
using System;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskFactionWarHintChanged : BackgroundSingletonTask<BGTaskFactionWarHintChanged>
    {
        public event Action<object, bool, bool> FactionWarHintChanged;

        private void OnFactionBattleRedDotNotify(FactionBattleRedDotNotify p)
        {
            if (p == null)
            {
                return;
            }

            if (FactionWarHintChanged != null)
            {
                FactionWarHintChanged(this, p.fort_position, p.battle_record);
            }
        }
    }
}
