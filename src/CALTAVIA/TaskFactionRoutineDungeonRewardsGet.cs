/*
 * Fetches routine dungeon point-reward status as a versioned sync, optionally for a version and a
 * set of ids. It finishes with the reply's rewards, which NetDataUtil regroups into a dictionary
 * of lists keyed by int.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class TaskFactionRoutineDungeonRewardsGet : VersionSyncTask
    {
        LANRAREL.Realm.FactionRoutineDungeonRewardGet p;

        public TaskFactionRoutineDungeonRewardsGet()
        {
            p = new LANRAREL.Realm.FactionRoutineDungeonRewardGet();
        }

        public TaskFactionRoutineDungeonRewardsGet(string version, List<long> updateIds)
            : this()
        {
            p.version = System.Convert.ToInt64(version);
            // ids is created if the request does not already have one, and then updateIds is
            // appended; List.AddRange throws if updateIds is null.
            if (p.ids == null) p.ids = new List<long>();
            p.ids.AddRange(updateIds);
        }

        protected override void RemoteTaskBegin()
        {
            Send(p, false);
        }

        void OnFactionRoutineDungeonRewardGet_Re(LANRAREL.Realm.FactionRoutineDungeonRewardGet_Re p)
        {
            this.ReceiveProtocol = p; this.Version = p.version.ToString();
            SetFinishAccept(new Result()
            {
                RewardStatus = NetDataUtil.ToFactionRoutineDungeonPointRewardStatus(p.rewards),
            });
        }

        public class Result
        {
            public Dictionary<int, IList<DataFactionRoutineDungeonPointReward>> RewardStatus { get; set; }
        }
    }
}
