/*
 * Relays arena data notifications to a single settable callback: the handler forwards each
 * ArenaDataNotify unchanged to OnRankChanged and does nothing when no callback is assigned.
 */
using System;
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using CALTAVIA.Net;


namespace CALTAVIA { 
     public class BGTaskArenaRankChange : BackgroundSingletonTask<BGTaskArenaRankChange>
    {
        public Action<ArenaDataNotify> OnRankChanged;
        void OnArenaDataNotify(ArenaDataNotify p)
        {
            if (OnRankChanged != null)
            {
                OnRankChanged(p);
            }
        }
    }
}
