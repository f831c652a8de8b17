/*
 * Reads the player's IP address from Unity's Network API on every access, without caching.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA
{
    /// <summary>
    /// 网络相关的平台信息。
    /// </summary>
    public partial class PlatformInfo
    {
        public static string IP { get { return UnityEngine.Network.player.ipAddress; } }
    }
}
