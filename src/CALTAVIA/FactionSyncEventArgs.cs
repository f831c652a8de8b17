/*
 * Event payload for a version sync: the identifier being synced, its latest version string, and a
 * list of operation records.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class FactionSyncEventArgs : EventArgs
    {
        public string Identifier
        {
            get;
            set;
        }

        public string LatestVersion
        {
            get;
            set;
        }

        public List<VersionSyncOperationRecord> Operations
        {
            get;
            set;
        }
    }
}
