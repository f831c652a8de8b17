/*
 * Requests the recent all-star role list for one dungeon id and returns the dungeon id and rank
 * list that the server replies with.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskRecentDungeonAllStarRoleListGet : NetworkCommitTask
    {
        public class Result
        {
            public int dungeon_id;
            public List<GDungeonAllStarRole> ranks;
        }
        
        readonly int dungeon_id;

        public TaskRecentDungeonAllStarRoleListGet(int dungeon_id)
        {
            this.dungeon_id = dungeon_id;
        }

        protected override void RemoteTaskBegin()
        {
            var protocol = new RecentDungeonAllStarRoleListGet
                           {
                               dungeon_id = dungeon_id
                           };
            // Both Send flags are false here, unlike the true, false pattern used by most tasks in
            // this set.
            base.Send(protocol, false, false);
        }
        
        void OnRecentDungeonAllStarRoleListGet_Re(RecentDungeonAllStarRoleListGet_Re p)
        {
            // dungeon_id is taken from the reply, not from the id this task sent.
            Result r = new Result
                       {
                           dungeon_id = p.dungeon_id,
                           ranks = p.ranks
                       };
            base.SetFinishAccept(r);
        }
    }
}
