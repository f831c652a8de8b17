/*
 * Raises FactionWarEnd for each non-null faction battle end notification; subscribers receive none
 * of the packet's data.
 */
using System;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskFactionWarEnd : BackgroundSingletonTask<BGTaskFactionWarEnd>
    {
        public event Action FactionWarEnd;

        private void OnFactionBattleEndNotify(FactionBattleEndNotify p)
        {
            if (p == null)
            {
                return;
            }

            if (FactionWarEnd != null)
            {
                FactionWarEnd();
            }
        }
    }
}
