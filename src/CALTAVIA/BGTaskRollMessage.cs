/*
 * Forwards each WorldChat message received by its handler to OnRollMessageRecv, and skips it
 * silently when no listener is assigned.
 */
using LANRAREL;
using LANRAREL.IO;
using CALTAVIA.Net;
using System;
using LANRAREL.Realm;

namespace CALTAVIA
{
    class BGTaskRollMessage : BackgroundSingletonTask<BGTaskRollMessage>
    {
        public Action<WorldChat> OnRollMessageRecv;

        void OnWorldChat(WorldChat ran)
        {
            if (OnRollMessageRecv != null)
            {
                OnRollMessageRecv(ran);
            }
        }
    }
}
