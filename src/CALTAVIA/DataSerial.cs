/*
 * Holds the login serial and timestamps, version strings for server, resources, client, activities
 * and broadcasts, and flags saying whether friends, mail, activities and broadcasts need syncing.
 * The four methods only return those flags.
 */
using System;
namespace CALTAVIA
{
    [Serializable]
    public class DataSerial
    {
        public long login_serial;
        public long login_timestamp;
        public string server_version;
        public string resource_version;
        public string client_version;
        public long friend_timestamp;
        public long mail_timestamp;

        public string activity_version;
        public string broadcast_version;

        public bool need_sync_friend;
        public bool need_sync_mail;
        public bool need_sync_activity;
        public bool need_sync_broadcast;

        public bool NeedSyncMail()
        {
            return need_sync_mail;
        }

        public bool NeedSyncFriend()
        {
            return need_sync_friend;
        }

        public bool NeedSyncActivity()
        {
            return need_sync_activity;
        }

        public bool NeedSyncBroadcast()
        {
            return need_sync_broadcast;
        }
    }
}
