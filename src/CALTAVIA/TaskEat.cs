/*
 * Sends an empty FactionRestaurantEat request and finishes with a Result holding the reply's
 * reward list, passed on as the same list object.
 */
using LANRAREL.Realm;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class TaskEat : NetworkCommitTask
    {
        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.FactionRestaurantEat();
            Send(p, true);
        }

        protected void OnFactionRestaurantEat_Re(LANRAREL.Realm.FactionRestaurantEat_Re p)
        {
            Result r = new Result();
            r.reward = p.reward;
            SetFinishAccept(r);
        }

        public class Result
        {
            public List<GCostOrBonusResult> reward;
        }
    }
}
