/*
 * Sends an empty restaurant invite and finishes with true once the reply arrives, without reading
 * the reply's contents.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskInvite : NetworkCommitTask
    {

        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.FactionRestaurantInvite();
            Send(p, false);
        }

        protected void OnFactionRestaurantInvite_Re(LANRAREL.Realm.FactionRestaurantInvite_Re p)
        {
            SetFinishAccept(true);
        }
    }
}
