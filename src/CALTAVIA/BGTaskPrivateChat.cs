/*
 * Passes each private chat packet handed to OnPrivateChat straight to the
 * OnReceivedPrivateChatEvent subscribers, and drops it when none are attached.
 */
using System;
using CALTAVIA;
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class BGTaskPrivateChat : BackgroundSingletonTask<BGTaskPrivateChat>
    {
        public Action<PrivateChat> OnReceivedPrivateChatEvent;

        void OnPrivateChat(LANRAREL.Realm.PrivateChat p)
        {
            if (OnReceivedPrivateChatEvent!=null)
            {
                OnReceivedPrivateChatEvent(p);
            }
        }
    }
}
