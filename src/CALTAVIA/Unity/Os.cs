/*
 * Holds process-wide device state for the game. Init caches the screen sleep timeout and the
 * memory-tier flags from the reported system memory, and the static properties then return those
 * cached values. Quality choices go to DeviceClassifier and are copied into the saved settings.
 * The other helpers log system details, quit, keep the screen awake, look up per-model UI offsets
 * and vibrate. Init must run before the memory properties or TurnScreenAlwaysOn are used, because
 * until then the flags read false and the saved timeout is 0.
 */
using UnityEngine;

namespace CALTAVIA.Unity {
    /// <summary>
    /// unity system wrapper
    /// </summary>
    public class Os {
        /// <summary>
        /// Values are in megabytes, as reported by SystemInfo.systemMemorySize. Both tiers use 1024
        /// but Init compares them differently: a device reporting exactly 1024 is limited but not
        /// super-limited, and anything below 1024 is both.
        /// </summary>
        const int SuperLimitedSystemMemoryThreshold = 1024 ;
        const int LimitedSystemMemoryThreshold = 1024 ;

        /// <summary>
        /// Devices need at least this many megabytes for background loading; for example, 2048
        /// allows it and 1536 does not. The simulator and editor ignore it.
        /// </summary>
        const int BackgroundLoadingMemoryThreshold = 1790;
        /// <summary>
        /// Captured by Init so that TurnScreenAlwaysOn(false) can go back to the timeout in effect
        /// at startup.
        /// </summary>
        static int systemDefinedScreenSleepTimeout ;
        static bool _isLimitedSystemMemory ;
        static bool _isSuperLimitedSystemMemory ;
        static bool _allowBackgroundLoad;

        public static void Init() {
            systemDefinedScreenSleepTimeout = Screen.sleepTimeout;
            _isLimitedSystemMemory = GetSystemMemorySize() <= LimitedSystemMemoryThreshold;

            _isSuperLimitedSystemMemory = GetSystemMemorySize() < SuperLimitedSystemMemoryThreshold;
            // The debug switch forces both tiers on after the memory checks, so low-memory paths
            // can be exercised on any device.
            if (App.Instance.deviceDebug.LowMemory) {
                LogMan.Info ("Force super low memory");
                _isLimitedSystemMemory = true;
                _isSuperLimitedSystemMemory = true;
            }

            // In the simulator or editor only the debug flag decides; on devices only the memory
            // threshold decides.
            _allowBackgroundLoad = (PlatformInfo.IsSimulator || PlatformInfo.IsEditor)?
                App.Instance.deviceDebug.backgroundLoad : GetSystemMemorySize() >= BackgroundLoadingMemoryThreshold;
        }

        public static void UserQuit() {
            LogMan.Log( "Game Quited");
            Application.Quit();
        }

        /// <summary>
        /// Logs the reason through the crash channel before quitting; Application.Quit is ignored
        /// in the Unity editor, so execution continues there.
        /// </summary>
        public static void CrashAndQuit(string reason) {
            LogMan.Crash( "Game Crashed : {0}", reason);
            Application.Quit();
        }

        /// <returns>The system memory size.</returns>
        public static int GetSystemMemorySize() {
            return SystemInfo.systemMemorySize;
        }

        public static bool IsLimitedSystemMemory { get { return _isLimitedSystemMemory; } }

        public static bool IsSuperLimitedSystemMemory { get { return _isSuperLimitedSystemMemory; } }

        public static bool AllowBackgroundLoad { get { return _allowBackgroundLoad; } }

        static public DeviceQuality DeviceQuality {
            get { return DeviceClassifier.DeviceQuality; }
        }

        /// <summary>
        /// Sets the classifier first so the new quality takes effect, then marks the setting as a
        /// user override and stores the chosen value.
        /// </summary>
        static public void SetDeviceQuality(DeviceQuality quality)  {
            DeviceClassifier.DeviceQuality = quality;
            Bean<SettingsMan>.Instance.QualitySettingOn = true;
            Bean<SettingsMan>.Instance.DeviceQualitySetting = quality;
        }

        /// <summary>
        /// Clears the override flag, has DeviceClassifier load its quality again, then copies
        /// whatever quality it holds into the settings so the two agree.
        /// </summary>
        static public void SetDeviceQualityToDefault() {
            Bean<SettingsMan>.Instance.QualitySettingOn = false;
            DeviceClassifier.Load();
            Bean<SettingsMan>.Instance.DeviceQualitySetting = DeviceClassifier.DeviceQuality;
        }

        /// <summary>
        /// Returns the record whose deviceModel exactly equals the current model. It returns null
        /// when the table is missing or empty or nothing matches, and the first record wins if a
        /// model is listed twice.
        /// </summary>
        public static ConfUIPanelOffset.DeviceRecord GetCurrentUIPanelOffset() {
            var devices = AppConfig.ui_panel_offset.records;
            if (devices == null || devices.Length == 0) {
                return null;
            }

            var curDeviceModel = DeviceClassifier.GetDeviceModel();
            foreach (var device in devices) {
                if (device.deviceModel == curDeviceModel) {
                    return device;
                }
            }

            return null;
        }

        /// <summary>
        /// Does nothing off mobile; otherwise collects hardware, graphics and screen details into
        /// one string and writes it with a single log call.
        /// </summary>
        public static void PrintSystemInfo() {
            // to remain unchanged in windows
            if (!PlatformInfo.IsMobile) {
                return;
            }

            // This part of log must be Logging Unit Friendly, i.e. not longer then log buffer
            string sysInfo = "\r\n--- Begin Print System Info ---\r\n"
                             + "\r\ndeviceModel:" + SystemInfo.deviceModel
                             + "\r\ndeviceName:" + SystemInfo.deviceName
                             + "\r\ndeviceType:" + SystemInfo.deviceType
                             + "\r\ndeviceUniqueIdentifier:" + SystemInfo.deviceUniqueIdentifier
                             + "\r\ngraphicsDeviceID:" + SystemInfo.graphicsDeviceID
                             + "\r\ngraphicsDeviceName:" + SystemInfo.graphicsDeviceName
                             + "\r\ngraphicsDeviceType:" + SystemInfo.graphicsDeviceType
                             + "\r\ngraphicsDeviceVendor:" + SystemInfo.graphicsDeviceVendor
                             + "\r\ngraphicsDeviceVendorID:" + SystemInfo.graphicsDeviceVendorID
                             + "\r\ngraphicsDeviceVersion:" + SystemInfo.graphicsDeviceVersion
                             + "\r\ngraphicsMemorySize:" + SystemInfo.graphicsMemorySize
                             + "\r\ngraphicsMultiThreaded:" + SystemInfo.graphicsMultiThreaded
                             + "\r\ngraphicsShaderLevel:" + SystemInfo.graphicsShaderLevel
                             + "\r\nmaxTextureSize:" + SystemInfo.maxTextureSize
                             + "\r\nnpotSupport:" + SystemInfo.npotSupport
                             + "\r\noperatingSystem:" + SystemInfo.operatingSystem
                             + "\r\nprocessorCount:" + SystemInfo.processorCount
                             + "\r\nprocessorType:" + SystemInfo.processorType
                             + "\r\nsupportedRenderTargetCount:" + SystemInfo.supportedRenderTargetCount
                             + "\r\nsupports3DTextures:" + SystemInfo.supports3DTextures
                             + "\r\nsupportsAccelerometer:" + SystemInfo.supportsAccelerometer
                             + "\r\nsupportsComputeShaders:" + SystemInfo.supportsComputeShaders
                             + "\r\nsupportsGyroscope:" + SystemInfo.supportsGyroscope
                             + "\r\nsupportsImageEffects:" + SystemInfo.supportsImageEffects
                             + "\r\nsupportsInstancing:" + SystemInfo.supportsInstancing
                             + "\r\nsupportsLocationService:" + SystemInfo.supportsLocationService
                             + "\r\nsupportsRenderTextures:" + SystemInfo.supportsRenderTextures
                             + "\r\nsupportsRenderToCubemap:" + SystemInfo.supportsRenderToCubemap
                             + "\r\nsupportsShadows:" + SystemInfo.supportsShadows
                             + "\r\nsupportsSparseTextures:" + SystemInfo.supportsSparseTextures
                             + "\r\nsupportsStencil:" + SystemInfo.supportsStencil
                             + "\r\nsupportsVibration:" + SystemInfo.supportsVibration
                             + "\r\nsystemMemorySize:" + SystemInfo.systemMemorySize
            ;

            sysInfo += "\r\n--- Screen Resolution ---\r\n";

            sysInfo += ("\r\nScreen.currentResolution:" + Screen.currentResolution
                       + "\r\nScreen.width:" + Screen.width + ",Screen.height:" + Screen.height
                       + "\r\nScreen.dpi:" + Screen.dpi
            );

            sysInfo += "\r\n--- End Print System Info ---\r\n";
            // Log info
            LogMan.Log(sysInfo);
        }

        public  static void TurnScreenAlwaysOn(bool state) {
            // NeverSleep keeps the screen on; false restores the timeout saved by Init.
            Screen.sleepTimeout = state ? SleepTimeout.NeverSleep : systemDefinedScreenSleepTimeout;
        }

        public static void Vibrate() {
            // Vibrates only when the player's vibrate setting is on.
            if (Bean<SettingsMan>.Instance.Vibrate)
                Handheld.Vibrate(); // 振动手机
        }
    }
}
