/*
 * Raises CanAttendCrossServer, with no arguments, for each non-null cross-server faction battle
 * notification; nothing inside the packet is read.
 */
using System;
using LANRAREL.Realm;

namespace CALTAVIA
{
    class BGTaskFactionWarCrossServerQualifiedNotity : BackgroundSingletonTask<BGTaskFactionWarCrossServerQualifiedNotity>
    {
        public event Action CanAttendCrossServer;

        private void OnFactionBattleCrossServerNotify(FactionBattleCrossServerNotify p)
        {
            if (p == null)
            {
                return;
            }

            if (CanAttendCrossServer != null)
            {
                CanAttendCrossServer();
            }
        }
    }
}
