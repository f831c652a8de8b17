using UnityEngine;
using CALTAVIA.Net;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// The engine side of the network: hands the sync layer the device's reachability and, each
    /// frame, notes when the device changes network (none, carrier data, local area).
    /// </summary>
    public class GameNetworkMan
    {
        private NetworkReachability reachability;

        public NetworkReachability Reachability { get { return reachability; } }

        public void Init()
        {
            Bean<SyncLayer>.Instance.SetAdapterInfo(Singleton<UnityNetworkAdapterInfo>.Instance);
            reachability = Application.internetReachability;
        }

        public void Update()
        {
            NetworkReachability now = Application.internetReachability;
            if (now == reachability)
                return;
            LogMan.Log("network reachability {0} -> {1}", reachability, now);
            reachability = now;
        }
    }
}
