/*
 * Reports reachability from Application.internetReachability: any connection counts as reachable,
 * and only ReachableViaLocalAreaNetwork counts as local-area.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
public class UnityNetworkAdapterInfo : Singleton<UnityNetworkAdapterInfo>, INetworkAdapterInfo
{
    public bool IsReachable { get { return Application.internetReachability != NetworkReachability.NotReachable; } }
    public bool IsReachableViaLocalAreaNetwork { get { return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork; } }
}
}
