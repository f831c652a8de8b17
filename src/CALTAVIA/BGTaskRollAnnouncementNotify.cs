/*
 * Relays roll announcement notifications to one optional subscriber: the handler passes each
 * notify to OnRollAnnouncementRecv when it is set, and otherwise drops it.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class BGTaskRollAnnouncementNotify : BackgroundSingletonTask<BGTaskRollAnnouncementNotify>
	{
		public FFAction<RollAnnouncementNotify> OnRollAnnouncementRecv = null;

		private void OnRollAnnouncementNotify(LANRAREL.Realm.RollAnnouncementNotify notify)
		{
			if(OnRollAnnouncementRecv != null)
			{
				OnRollAnnouncementRecv(notify);
			}
		}
	}
}
