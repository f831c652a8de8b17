/*
 * Fetches restaurant seats as a versioned sync: the reply and its version are stored, and then the
 * seat list is wrapped in a Result.
 */
using LANRAREL.Realm;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class TaskGetRestaurantSeat : VersionSyncTask
    {
        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.FactionRestaurantSeatsGet();
            Send(p, false);
        }

        protected void OnFactionRestaurantSeatsGet_Re(LANRAREL.Realm.FactionRestaurantSeatsGet_Re p)
        {
            this.ReceiveProtocol = p; this.Version = p.version.ToString();
            TaskGetRestaurantSeat.Result r = new Result();
            // The reply's list object is handed on unconverted.
            r.seats = p.seats;
            SetFinishAccept(r);
        }

        public class Result
        {
            public List<GFactionRestaurantSeat> seats;
        }
    }
}
