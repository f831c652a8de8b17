/*
 * Passes each public chat packet handed to OnPublicChat on to the OnReceivedPublicChatEvent
 * subscribers, and drops it when none are attached.
 */
using System;
namespace CALTAVIA
{
    public class BGTaskPublicChat : BackgroundSingletonTask<BGTaskPublicChat>
    {
        public Action<LANRAREL.Realm.PublicChat> OnReceivedPublicChatEvent;

        void OnPublicChat(LANRAREL.Realm.PublicChat p)
        {
            if (OnReceivedPublicChatEvent != null)
            {
                OnReceivedPublicChatEvent(p);
            }
        }
    }
}
