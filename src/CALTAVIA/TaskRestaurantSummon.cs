/*
 * Sends a restaurant summon carrying the role's image bytes and finishes with the reply's list of
 * costs.
 */
using LANRAREL.Realm;
using LANRAREL.Common;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class TaskRestaurantSummon : NetworkCommitTask
    {
        /// <summary>
        /// Stored by the constructor and sent unchanged as the request's data.
        /// </summary>
        private Octets roleImage;

        public TaskRestaurantSummon(Octets roleImage)
        {
            this.roleImage = roleImage;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.FactionRestaurantSummon();
            p.data = roleImage;
            Send(p, true);
        }

        protected void OnFactionRestaurantSummon_Re(LANRAREL.Realm.FactionRestaurantSummon_Re r)
        {
            Result re = new Result();
            // The reply's costs field becomes cost in the Result.
            re.cost = r.costs;
            SetFinishAccept(re);
        }

        public class Result
        {
            public List<GCostOrBonusResult> cost;
        }
    }
}
