/*
 * Header widget that shows the network sync layer's info text in a fixed-width label, titled by
 * its Chinese name.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class ConsoleHeaderConnection : ConsoleHeaderWidget
    {
		public override void  OnGUI ()
		{
			GUILayout.Label(NetStatus(),GUILayout.Width(bw));
		}

        public override string Name()
        {
            return "网络状态";
        }

        private static string NetStatus()
        {
            return Bean<CALTAVIA.Net.SyncLayer>.Instance.GetInfo();
        }
    }
}
