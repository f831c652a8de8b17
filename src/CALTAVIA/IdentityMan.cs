using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// The identity the client logs in with: the device's code, or the fake identity the debug
    /// console sets (dataSaveGlobal.useFakeId with a non-empty fakeIdentity).
    /// </summary>
    public static class IdentityMan
    {
        static string deviceCode;

        /// <summary>
        /// The device's unique identifier, read once and kept.
        /// </summary>
        public static string GetDeviceCode()
        {
            if (deviceCode == null)
                deviceCode = SystemInfo.deviceUniqueIdentifier ?? string.Empty;
            return deviceCode;
        }

        public static string ClientIdentity
        {
            get
            {
                var settings = Bean<SettingsMan>.Instance;
                var global = settings != null ? settings.dataSaveGlobal : null;
                if (global != null && global.useFakeId && !string.IsNullOrEmpty(global.fakeIdentity))
                    return global.fakeIdentity;
                return GetDeviceCode();
            }
        }
    }
}
