/*
 * Turns faction version sync packets into FactionSyncEventArgs for FactionVersionsSync
 * subscribers. A fixed table maps the packet's type code to a data-set name. Unknown types, empty
 * version lists and lists holding only nulls are dropped. The latest version comes from the last
 * non-null entry, and each non-null entry becomes an update or delete record.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskFactionVersionSync : BackgroundSingletonTask<BGTaskFactionVersionSync>
    {
        public Action<object, FactionSyncEventArgs> FactionVersionsSync;

        /// <summary>
        /// Type codes missing from this table, such as 5 or 8, are ignored by the handler.
        /// </summary>
        private readonly Dictionary<int, string> identifierReference;
        /// <summary>
        /// A single list reused for every packet. It is cleared at the start of each packet, and
        /// that same instance is passed to subscribers, so they must copy it if they need it after
        /// the call.
        /// </summary>
        private readonly List<VersionSyncOperationRecord> operations;

        public BGTaskFactionVersionSync() :base() 
        {
            identifierReference = new Dictionary<int, string>();
            identifierReference.Add(0, "FactionBase");
            identifierReference.Add(1, "FactionMembers");
            identifierReference.Add(2, "FactionFacilities");
            identifierReference.Add(3, "FactionApplicants");
            identifierReference.Add(4, "FactionEvents");
            identifierReference.Add(6, "FactionRestaurantSeat");
            identifierReference.Add(7, "FactionRestaurantMessage");
            identifierReference.Add(9, "FactionBoss");
            identifierReference.Add(10, "FactionRoutineDungeon");
            identifierReference.Add(11, "FactionRoutineDungeonRewards");
            identifierReference.Add(12, "FactionRoutineDungeonChapter");
            operations = new List<VersionSyncOperationRecord>();

        }


        private void OnFactionVersionsSync(FactionVersionsSync p)
        {         
            if (p == null) return;

            var identifier = string.Empty;
            // On a miss TryGetValue leaves identifier null, and the IsNullOrEmpty check below
            // catches that.
            identifierReference.TryGetValue(p.type, out identifier);
            if (string.IsNullOrEmpty(identifier))
            {
                return;
            }

            int versionCount = 0;
            if (p.versions != null)
            {
                versionCount = p.versions.Count;
            }
            if (versionCount <= 0)
            {
                return;
            }

            GFactionVersion lastVersion = null;
            // Scans backwards so the last non-null entry gives the latest version; for example,
            // entries [v3, v5, null] give 5.
            for (int i = versionCount - 1; i >= 0; --i)
            {
                lastVersion = p.versions[i];
                if (lastVersion != null)
                {
                    break;
                }
            }
            if (lastVersion == null)
            {
                return;
            }
            long latestVersion = lastVersion.version;

            operations.Clear();
            GFactionVersion gfv = null;
            for (int i = 0; i < versionCount; ++i)
            {
                gfv = p.versions[i];
                if (gfv == null)
                {
                    continue;
                }
                // Operation 0 maps to Update; any other value is treated as Delete.
                var operation = (gfv.operation == 0) ?
                    VersionSyncOperation.Update :
                    VersionSyncOperation.Delete;
                operations.Add(new VersionSyncOperationRecord() { ID = gfv.id, Operation = operation });
            }
                           
            // Overload call that hands the built args to the event-raising method below.
            OnFactionVersionsSync(new FactionSyncEventArgs()
            {
                Identifier = identifier,
                LatestVersion = latestVersion.ToString(),
                Operations = operations
            });
        }


        /// <summary>
        /// Raises FactionVersionsSync with this task as sender; with no subscriber the args are
        /// discarded.
        /// </summary>
        private void OnFactionVersionsSync(FactionSyncEventArgs e)
        {
            if (FactionVersionsSync != null)
            {
                FactionVersionsSync(this, e);
            }
        }
    }
}
