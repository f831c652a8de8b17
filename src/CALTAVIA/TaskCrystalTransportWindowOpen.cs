/*
 * Asks the server for the faction crystal transport window data. On the reply, it passes the
 * carriers to NetDataUtil, rebuilds the shared CrystalTransportMan event list, records the latest
 * special-colour carrier's departure time and role name, then calls SetFinishAccept(null).
 */
using UnityEngine;
using LANRAREL;

namespace CALTAVIA
{
	//穿梭机开窗
	public class TaskCrystalTransportWindowOpen : NetworkCommitTask
	{

		public TaskCrystalTransportWindowOpen()
		{
		}

		protected override void RemoteTaskBegin()
		{
			LANRAREL.Realm.FactionCrystalTransportWindowOpen req = new LANRAREL.Realm.FactionCrystalTransportWindowOpen();

			Send(req, true, false);
		}

		void OnFactionCrystalTransportWindowOpen_Re(LANRAREL.Realm.FactionCrystalTransportWindowOpen_Re re)
		{
			NetDataUtil.ListGFactionCrystalTransportCarrierTo(re.carriers);  
            int num = re.events.Count;
            // Clearing the list first keeps events from an earlier open out of the new list; if
            // the reply has no events, the list stays empty.
            Bean<CrystalTransportMan>.Instance.ClearCrystalTransportEventList();
            for (int i = 0; i < num; i = i+ 1)
            {
                Bean<CrystalTransportMan>.Instance.AddCrystalTransportEvent(NetDataUtil.GFactionCrystalTransportEventToString(re.events[i]));
            }
            Bean<CrystalTransportMan>.Instance.newestRedShipStartTime = re.last_special_color_carrier_departure_time;
            Bean<CrystalTransportMan>.Instance.newestRedShipOwner = re.last_special_color_carrier_rolename;
			SetFinishAccept (null);
		}

    }
}
