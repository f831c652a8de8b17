using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Classes the device as low, medium or high quality. A quality the user chose in the settings
    /// wins; otherwise the device lists of the internal config decide (white list high, black list
    /// low), then the system memory. The quality also caps the render resolution on mobile.
    /// </summary>
    public static class DeviceClassifier
    {
        /// <summary>
        /// Memory (MB) from which a device not on any list counts as high or medium quality.
        /// </summary>
        const int HighQualityMemory = 3072;
        const int MediumQualityMemory = 2048;

        /// <summary>
        /// Highest render height (the shorter screen side) for each quality, Low to High.
        /// </summary>
        static readonly int[] maxRenderHeight = { 720, 900, 1080 };

        static int screenShortSide;

        public static DeviceQuality DeviceQuality { get; set; }

        public static void EarlyInit()
        {
            Load();
        }

        /// <summary>
        /// Sets DeviceQuality from the user's setting when one is on, else from the device.
        /// </summary>
        public static void Load()
        {
            var settings = Bean<SettingsMan>.Instance;
            if (settings != null && settings.QualitySettingOn)
                DeviceQuality = settings.DeviceQualitySetting;
            else
                DeviceQuality = Classify();
            LogMan.Info("DeviceClassifier: model:{0}, quality:{1}", GetDeviceModel(), DeviceQuality);
        }

        static DeviceQuality Classify()
        {
            var model = GetDeviceModel();
            var lists = InternalConfig.devicesettings;
            if (lists != null)
            {
                if (lists.IsInDeviceWhiteList(model) || lists.IsInGraphicsWhiteList(SystemInfo.graphicsDeviceName))
                    return DeviceQuality.High;
                if (lists.IsInDeviceBlackList(model) || lists.IsInGraphicsBlackList(SystemInfo.graphicsDeviceName))
                    return DeviceQuality.Low;
            }
            // Desktop builds have nothing to spare.
            if (!PlatformInfo.IsMobile)
                return DeviceQuality.High;
            var memory = SystemInfo.systemMemorySize;
            if (memory >= HighQualityMemory)
                return DeviceQuality.High;
            if (memory >= MediumQualityMemory)
                return DeviceQuality.Medium;
            return DeviceQuality.Low;
        }

        public static string GetDeviceModel()
        {
            return PlatformInfo.deviceModel;
        }

        /// <summary>
        /// Reads the screen's shorter side, which the resolution cap is measured against.
        /// </summary>
        public static void InitResolutionConfig()
        {
            screenShortSide = Mathf.Min(Screen.width, Screen.height);
        }

        /// <summary>
        /// On mobile, a screen taller than the cap of the device's quality is rendered smaller:
        /// scaleFactor is cap / screen height (below 1). Otherwise false with a factor of 1.
        /// </summary>
        public static bool ShouldScaleScreenResolution(out float scaleFactor)
        {
            scaleFactor = 1f;
            if (!PlatformInfo.IsMobile || screenShortSide <= 0)
                return false;
            int quality = Mathf.Clamp((int)DeviceQuality, 0, maxRenderHeight.Length - 1);
            int cap = maxRenderHeight[quality];
            if (screenShortSide <= cap)
                return false;
            scaleFactor = (float)cap / screenShortSide;
            return true;
        }
    }
}
