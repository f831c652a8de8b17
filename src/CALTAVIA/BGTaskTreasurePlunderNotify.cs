/*
 * Passes each PlunderTreasureLoseNotify received by the handler straight to the OnNewMailRecv
 * callback, and drops it when that callback is unset.
 */
using System;
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;

namespace CALTAVIA
{
	public class BGTaskTreasurePlunderNotify : BackgroundSingletonTask<BGTaskTreasurePlunderNotify>
	{
		public System.Action<PlunderTreasureLoseNotify> OnNewMailRecv;

        void OnPlunderTreasureLoseNotify(PlunderTreasureLoseNotify notify)
		{
			if (OnNewMailRecv != null)
			{
				OnNewMailRecv(notify);
			}
        }
	}
}
