/*
 * Fetches restaurant messages as a versioned sync, optionally from a given version, and finishes
 * with the reply's messages object itself rather than a Result wrapper.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskGetRestaurantMessage : VersionSyncTask
    {
        LANRAREL.Realm.FactionRestaurantMessagesGet p;

        public TaskGetRestaurantMessage()
        {
            p = new LANRAREL.Realm.FactionRestaurantMessagesGet();
        }

        public TaskGetRestaurantMessage(string version)
            : this()
        {
            // Convert.ToInt64 throws on non-numeric text and gives 0 for null.
            p.version = System.Convert.ToInt64(version);
        }

        protected override void RemoteTaskBegin()
        {
            Send(p, false);
        }

        protected void OnFactionRestaurantMessagesGet_Re(LANRAREL.Realm.FactionRestaurantMessagesGet_Re p)
        {
            this.ReceiveProtocol = p; this.Version = p.version.ToString();
            SetFinishAccept(p.messages);
        }
    }
}
