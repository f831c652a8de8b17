/*
 * Keeps a serializable client-side list of friends' farm help records, merging server batches
 * without duplicates and pruning them by age and count. OnRecieveHelpRecords appends each incoming
 * helper that is not already stored. SortAndRemoveRedundancyRecords then drops records past the
 * configured timeout, sorts by help time ascending and truncates to the configured maximum length.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Realm;
namespace CALTAVIA
{
    [Serializable]
    public class DataFarmHelpRecords
    {
        [Serializable]
        public struct FarmHelpRecord
        {
            public long friendUuid;
            public int serverId;
            public string friendName;
            public long helpTime;
            public int areaId;
        }

        public List<FarmHelpRecord> allFarmHelpRecords;

        public int LocalMaxRecordLength
        {
            get
            {
                return Config.farmconst.friends_help_record_max_length;
            }
        }
        /// <summary>
        /// A null or empty batch leaves the list untouched, including leaving it null if it was
        /// never created.
        /// </summary>
        public void OnRecieveHelpRecords(List<GFarmWormHelper> infos)
        {
            if (infos != null && infos.Count > 0)
            {
                if (allFarmHelpRecords == null)
                    allFarmHelpRecords = new List<FarmHelpRecord>();
                for (int i = 0, count = infos.Count; i < count; i++)
                {
                    var info = infos[i];
                    // A record counts as already stored only when role id, server (via ServerMan's
                    // same-server check), help time and area all match; the same friend helping
                    // the same area at another time becomes a new record.
                    int matchIndex = allFarmHelpRecords.FindIndex((x) =>
                    { return x.friendUuid == info.roleId && Bean<ServerMan>.Instance.IsSameServerId(x.serverId, info.serverId) && x.helpTime == info.helpTime && x.areaId == info.farmAreaId; });
                    if (matchIndex < 0)//  客户端有义务存储此数据
                    {
                        allFarmHelpRecords.Add(new FarmHelpRecord() { friendUuid = info.roleId, serverId = info.serverId, friendName = info.roleName, helpTime = info.helpTime, areaId = info.farmAreaId });
                    }
                }
            }
        }

        public void SortAndRemoveRedundancyRecords()
        {
            if (allFarmHelpRecords != null)
            {
                long timestamp = Bean<TimeMan>.Instance.Now;

                // Age is measured against TimeMan's current time: with now 100000 and a timeout of
                // 3600, a record at helpTime 96000 (age 4000) is removed while one at 97000 (age
                // 3000) stays.
                allFarmHelpRecords.RemoveAll(x => timestamp - x.helpTime > Config.Get<ConfFarmConst>().friends_help_record_time_out);
                ResortHelpRecords();

                int curCount = allFarmHelpRecords.Count;
                if (curCount > LocalMaxRecordLength)
                {
                    // Because the list was just sorted by ascending helpTime, truncation keeps the
                    // lowest helpTime values; for example a limit of 20 with 25 records calls
                    // RemoveRange(20, 5).
                    allFarmHelpRecords.RemoveRange(LocalMaxRecordLength, curCount - LocalMaxRecordLength);
                }
            }
        }

        /// <summary>
        /// Expects allFarmHelpRecords to be non-null, which SortAndRemoveRedundancyRecords checks
        /// before calling it.
        /// </summary>
        public void ResortHelpRecords()
        {
            allFarmHelpRecords.Sort(SortHelpRecords);
        }

        static int SortHelpRecords(FarmHelpRecord left, FarmHelpRecord right)
        {
            return left.helpTime.CompareTo(right.helpTime);
        }
    }
}
