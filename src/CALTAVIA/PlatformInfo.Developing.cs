/*
 * Gathers runtime platform, device, path and version facts from Unity, mostly caching each value
 * in a static field on first read so later reads skip the engine call. EarlyInit reads every
 * property once to log it, which also fills those caches. IsSimulator combines the cached device
 * model, processor, memory and graphics values with a native Android query, then stores its
 * verdict. The file also holds a helper that runs the svn command line and parses its info output,
 * a nestable timing profiler keyed by name and id, and an integer adder that clamps at plus or
 * minus two billion.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;   //XmlSerializer
using System.Text.RegularExpressions;
using CALTAVIA.Unity;
using System.Linq;

namespace CALTAVIA
{
    /// <summary>
    /// 提供运行平台、设备、应用路径与版本等信息，首次访问时读取并缓存。
    /// </summary>
    public partial class PlatformInfo
    {
        static string _streamingAssetsPath;
        /// <summary>
        /// Trailing slashes and backslashes are trimmed once, so callers can append "/name" without
        /// doubling separators.
        /// </summary>
        public static string streamingAssetsPath { get { return _streamingAssetsPath ?? (_streamingAssetsPath = Application.streamingAssetsPath.TrimEnd(new[] { '/', '\\' })); } }
        static string _persistentDataPath;
        public static string persistentDataPath
        {
            get
            {
                string result = _persistentDataPath;
                if (result == null)
                {
                    // On Android the path comes from AndroidPathHelper instead of Application.
                    // Either way it is trimmed like the other paths and cached on first read.
                    result = (Platform == Platform.Android) ? AndroidPathHelper.persistentDataPath.TrimEnd(new[] { '/', '\\' }) : Application.persistentDataPath.TrimEnd(new[] { '/', '\\' });
                    _persistentDataPath = result;
                }
                return result;
            }
        }
        static string _temporaryCachePath;
        public static string temporaryCachePath { get { return _temporaryCachePath ?? (_temporaryCachePath = Application.temporaryCachePath.TrimEnd(new[] { '/', '\\' })); } }
        static string _dataPath;
        public static string dataPath { get { return _dataPath ?? (_dataPath = Application.dataPath.TrimEnd(new[] { '/', '\\' })); } }

        static string _unityVersion;
        public static string unityVersion { get { return _unityVersion ?? (_unityVersion = Application.unityVersion); } }

        static string _clientVersion;
        public static string clientVersion { get { return _clientVersion ?? (_clientVersion = Application.version); } }

        static string _remoteClientVersion;
        public static string remoteClientVersion
        {   
            // Until a value is set this returns the local clientVersion, and setting null brings
            // that fallback back.
            get { return _remoteClientVersion ?? clientVersion; }
            set { _remoteClientVersion = value; }
        }

        /// <summary>
        /// Ensures the fallback error below is logged at most once per run.
        /// </summary>
        static bool _printError;
        static string _originalBundleIdentifier;
        public static string originalBundleIdentifier
        {
            get
            {
                if (_originalBundleIdentifier == null)
                {
                    // Before InternalConfig is inited, the runtime bundleIdentifier is returned
                    // without being cached, so a read after init can still pick up the configured
                    // value.
                    if (!InternalConfig.Inited)
                    {
                        if (!_printError)
                        { 
                            _printError = true;
                            // A logging failure here is swallowed so the getter still returns its
                            // fallback.
                            try
                            {
                                LogMan.Error("originalBundleIdentifier fallbacks to bundleIdentifier");
                            }
                            catch { }
                        }
                        return bundleIdentifier;
                    }

                    // Once InternalConfig is inited, the configured bundleid wins; with none
                    // configured, the runtime identifier is cached instead.
                    if (InternalConfig.bundleid != null)
                    {
                        _originalBundleIdentifier = InternalConfig.bundleid.bundleIdentifier;
                    }
                    else
                    {
                        _originalBundleIdentifier = bundleIdentifier;
                    }
                }
                return _originalBundleIdentifier;
            }
        }

        static string _bundleIdentifier;
        public static string bundleIdentifier { get { return _bundleIdentifier ?? (_bundleIdentifier = Application.bundleIdentifier); } }

        static string _operatingSystem;
        public static string operatingSystem { get { return _operatingSystem ?? (_operatingSystem = SystemInfo.operatingSystem); } }

        static string _deviceModel;
        public static string deviceModel { get { return _deviceModel ?? (_deviceModel = SystemInfo.deviceModel); } }

        /// <summary>
        /// Overrides the cached device model, trimming whitespace; elapsed is used only in the log
        /// text. A null name stores the text "(null)" and is logged through LogMan.Crash.
        /// IsSimulator keeps its first verdict, so an override changes it only if made before that
        /// first read.
        /// </summary>
        public static void DEBUG_SetDeviceModel(string name, TimeSpan elapsed)
        {
            if (name != null)
            {
                _deviceModel = name.Trim();
                LogMan.Log("DEBUG_SetDeviceModel after {0} seconds, _deviceModel:{1}", elapsed.TotalSeconds, _deviceModel);
            }
            else
            {
                _deviceModel = "(null)";
                LogMan.Crash("DEBUG_SetDeviceModel after {0} seconds, _deviceModel:{1}", elapsed.TotalSeconds, _deviceModel);
            }
        }

        static int _processorCount;
        /// <summary>
        /// A zero from SystemInfo is not cached, so the value is queried again on each read until
        /// it is nonzero.
        /// </summary>
        public static int processorCount { get { return (_processorCount == 0) ? (_processorCount = SystemInfo.processorCount) : (_processorCount); } }

        static int _systemMemorySize;
        /// <summary>
        /// Uses the same zero-means-unread caching as processorCount; the value is in megabytes as
        /// SystemInfo reports it.
        /// </summary>
        public static int systemMemorySize { get { return (_systemMemorySize == 0) ? (_systemMemorySize = SystemInfo.systemMemorySize) : (_systemMemorySize); } }

        static string _graphicsDeviceName;
        public static string graphicsDeviceName { get { return _graphicsDeviceName ?? (_graphicsDeviceName = SystemInfo.graphicsDeviceName); } }

        static string _graphicsDeviceVendor;
        public static string graphicsDeviceVendor { get { return _graphicsDeviceVendor ?? (_graphicsDeviceVendor = SystemInfo.graphicsDeviceVendor); } }

        /// <summary>
        /// Logs each platform value once, and reading them here also fills their caches. If
        /// InternalConfig is not yet inited, originalBundleIdentifier logs as the bundleIdentifier
        /// fallback.
        /// </summary>
        public static void EarlyInit()
        {
            LogMan.Log("QualitySettings.GetQualityLevel:{0}", QualitySettings.GetQualityLevel());

            LogMan.Log("DateTime.Now:{0}", DateTime.Now);

            LogMan.Log("PlatformInfo.streamingAssetsPath:{0}", streamingAssetsPath);
            LogMan.Log("PlatformInfo.persistentDataPath:{0}", persistentDataPath);
            LogMan.Log("PlatformInfo.temporaryCachePath:{0}", temporaryCachePath);
            LogMan.Log("PlatformInfo.dataPath:{0}", dataPath);

            LogMan.Log("PlatformInfo.clientVersion:{0}", clientVersion);
            LogMan.Log("PlatformInfo.unityVersion:{0}", unityVersion);

            LogMan.Log("PlatformInfo.bundleIdentifier:{0}", bundleIdentifier);
            LogMan.Log("PlatformInfo.originalBundleIdentifier:{0}", originalBundleIdentifier);

            LogMan.Log("PlatformInfo.operatingSystem:{0}", operatingSystem);
            LogMan.Log("PlatformInfo.deviceModel:{0}", deviceModel);
            LogMan.Log("PlatformInfo.graphicsDeviceName:{0}", graphicsDeviceName);
            LogMan.Log("PlatformInfo.graphicsDeviceVendor:{0}", graphicsDeviceVendor);

            LogMan.Log("PlatformInfo.PlatformString:{0}", PlatformString);

            LogMan.Log("PlatformInfo.IP:{0}", IP);

            LogMan.Log("Version.revision:{0}", Version.revision);
        }

        /// <summary>
        /// Null until IsSimulator first runs, then holds its answer; _isBatchMode caches
        /// IsBatchMode in the same way.
        /// </summary>
        static bool? isSimulator;
        static bool? _isBatchMode;

        /// <summary>
        /// Computes once and caches. IsEditor and IsStandalone are constant false in this file, so
        /// only Android runs the probes: four checks in order, where the first match marks a
        /// simulator. Every other platform is cached as not a simulator.
        /// </summary>
        public static bool IsSimulator
        {
            get
            {
                if (isSimulator.HasValue)
                {
                    return isSimulator.Value;
                }
                if (IsEditor || IsStandalone)
                {
                    return (isSimulator = false).Value;
                }
                else if (Platform == Platform.Android)
                {
                    if (GetIsQMAndroid())
                    {
                        LogMan.DebugLog("Recognized QMAndroid");
                        return (isSimulator = true).Value;
                    }
                    if (GetIsSinaAndroid())
                    {
                        LogMan.DebugLog("Recognized SinaAndroid");
                        return (isSimulator = true).Value;
                    }
                    if (GetIsXYAndroid())
                    {
                        LogMan.DebugLog("Recognized XYAndroid");
                        return (isSimulator = true).Value;
                    }
                    if(GetIs360Simulator())
                    {
                        LogMan.DebugLog("Recognized 360Simulator");
                        return (isSimulator = true).Value;
                    }
                    LogMan.DebugLog("Not a simulator");
                }
                return (isSimulator = false).Value;
            }
        }

        /// <summary>
        /// Matches when the device model, with whitespace stripped and lowercased, equals one fixed
        /// model string and the hardware disagrees with it. For example, 8 processors, or 4
        /// processors with 1024 MB, return true, while 4 processors with 3072 MB return false.
        /// </summary>
        static bool GetIsQMAndroid()
        {
            if (!string.IsNullOrEmpty(deviceModel))
            {
                var dm = Regex.Replace(deviceModel, @"\s", v => "").ToLowerInvariant();
                if (dm == "samsungsamsung-sm-n900a")
                {
                    if (processorCount != 4 || systemMemorySize < 2048)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Defers to the native Android side when AndroidCaller is implemented; otherwise it
        /// reports not a simulator.
        /// </summary>
        static bool GetIsXYAndroid()
        {
            if (AndroidCaller.IsImplemented)
                return AndroidCaller.Call<bool>("isSimulator");

            return false;
        }
        /// <summary>
        /// Case-sensitive substring test on the raw device model, without the whitespace stripping
        /// the other probes use.
        /// </summary>
        static bool GetIs360Simulator()
        {
            return deviceModel.Contains("Yiwan");
        }
        /// <summary>
        /// Checks the graphics device name, then the vendor, each with whitespace removed and
        /// lowercased, for one fixed marker substring; either match is enough.
        /// </summary>
        static bool GetIsSinaAndroid()
        {
            if (!string.IsNullOrEmpty(graphicsDeviceName))
            {
                var dm = Regex.Replace(graphicsDeviceName, @"\s", v => "").ToLowerInvariant();
                if (dm.Contains("bluestacks"))
                    return true;
            }
            if (!string.IsNullOrEmpty(graphicsDeviceVendor))
            {
                var dm = Regex.Replace(graphicsDeviceVendor, @"\s", v => "").ToLowerInvariant();
                if (dm.Contains("bluestacks"))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a fresh SvnState on each read without running any query, so its fields stay null
        /// or zero until QueryState or QueryFileReversion is called on it.
        /// </summary>
        public static SvnState QueryEditorSvnState
        {
            get
            {
                return new SvnState();
            }
        }
        #region Platform

        /// <summary>
        /// Only three values come out: Android, OSX for the OS X player, and StandaloneWindows for
        /// every other runtime platform, including the editor.
        /// </summary>
        public static Platform Platform { get { return Application.platform == RuntimePlatform.Android ? Platform.Android : (Application.platform == RuntimePlatform.OSXPlayer ? Platform.OSX : Platform.StandaloneWindows); } }

        /// <summary>
        /// These platform strings are fixed to Android whatever Platform returns.
        /// </summary>
        public static string PlatformString { get { return "Android"; } }

        public static string PlatformBriefString { get { return "android"; } }

        public static string PlatformStringServerList { get { return "android"; } }

        public static bool IsStandalone { get { return false; } }

        public static bool IsEditor { get { return false; } }

        public static bool IsEditorInResource { get { return false; } }

        /// <summary>
        /// Scans the command-line arguments once, case-insensitively, for any that contain
        /// "-batchmode", and caches the outcome.
        /// </summary>
        public static bool IsBatchMode
        {
            get
            {
                if (!_isBatchMode.HasValue)
                {
                    var cmds = Environment.GetCommandLineArgs();
                    foreach (var cmd in cmds)
                    {
                        if (cmd.ToLowerInvariant().Contains("-batchmode"))
                        {
                            _isBatchMode = true;
                            return true;
                        }
                    }
                    _isBatchMode = false;
                }
                return _isBatchMode.Value;
            }
        }

        public static bool IsCodeGen { get { return false; } }

        /// <summary>
        /// Given the three values Platform returns, this is true on every platform except Android.
        /// </summary>
        public static bool HasMouse { get { return (IsEditor || Platform == Platform.StandaloneWindows) || Platform == Platform.OSX; } }

        /// <summary>
        /// Platform never returns iPhone or WindowsPhone and IsEditor is false, so this is true
        /// only on Android.
        /// </summary>
        public static bool IsMobile { get { return !IsEditor && (Platform == Platform.Android || Platform == Platform.iPhone || Platform == Platform.WindowsPhone); } }
        #endregion
        public static bool IsDebugBuild
        {
            get
            {
                return Debug.isDebugBuild;
            }
        }
        public static bool IsNosdk
        {
            get
            {
                // Case-sensitive substring test on originalBundleIdentifier, which may still be
                // the runtime fallback before InternalConfig is inited.
                return originalBundleIdentifier.Contains("nosdk");
            }
        }
        public static bool IsLegalPackageName
        {
            get
            {
                // Before InternalConfig is inited, the original falls back to the runtime
                // identifier, so this reads true whenever bundleIdentifier is nonempty.
                return !String.IsNullOrEmpty(bundleIdentifier) && bundleIdentifier.Equals(originalBundleIdentifier);
            }
        }
    }

    /// <summary>
    /// Holds fields parsed from one svn info run; the setters are private, so only the query
    /// methods fill them.
    /// </summary>
    public class SvnState
    {
        public string svninfo { get; private set; }
        public int rev { get; private set; }
        public string lastChange { get; private set; }
        public string url { get; private set; }
        public string branch { get; private set; }
        public string lastAuthor { get; private set; }

        /// <summary>
        /// Runs svn info in the given working directory and parses its output into the properties.
        /// </summary>
        public void QueryState(string workingDirectory)
        {
            QueryReversion(workingDirectory);
        }

        /// <summary>
        /// Runs svn info on one file with no working directory set. A missing Revision line gives 0
        /// and other missing fields give null. The date pattern drops the leading digits up to the
        /// first hyphen, keeping the rest of the date and time.
        /// </summary>
        public void QueryFileReversion(string filename)
        {
            svninfo = SystemCall("svn", "info \"" + filename + "\"", "");
            var match = Regex.Match(svninfo, @"Revision: (\d+)");
            rev = match.Success ? int.Parse(match.Groups[1].Value) : 0;
            match = Regex.Match(svninfo, @"Last Changed Date: \d+-([\d-: ]+)");
            lastChange = match.Success ? match.Groups[1].Value : null;
            match = Regex.Match(svninfo, @"URL: ([^\r\n]+)");
            url = match.Success ? match.Groups[1].Value : null;
            // Group 3 is the path between an optional "^/" and "branches/" prefix and the final
            // "/com.lorderex.ff" segment, e.g. "^/branches/dev/com.lorderex.ff" gives "dev".
            match = Regex.Match(svninfo, @"Relative URL: (\^/)?(branches/)?(.*)/com.lorderex.ff");
            branch = match.Success ? match.Groups[3].Value : null;
            match = Regex.Match(svninfo, @"Last Changed Author: ([^\r\n]+)");
            lastAuthor = match.Success ? match.Groups[1].Value : null;
        }

        /// <summary>
        /// Parses the same fields as QueryFileReversion, but svn info runs with no target inside
        /// workingDirectory.
        /// </summary>
        void QueryReversion(string workingDirectory)
        {
            svninfo = SystemCall("svn", "info", workingDirectory);
            var match = Regex.Match(svninfo, @"Revision: (\d+)");
            rev = match.Success ? int.Parse(match.Groups[1].Value) : 0;
            match = Regex.Match(svninfo, @"Last Changed Date: \d+-([\d-: ]+)");
            lastChange = match.Success ? match.Groups[1].Value : null;
            match = Regex.Match(svninfo, @"URL: ([^\r\n]+)");
            url = match.Success ? match.Groups[1].Value : null;
            match = Regex.Match(svninfo, @"Relative URL: (\^/)?(branches/)?(.*)/com.lorderex.ff");
            branch = match.Success ? match.Groups[3].Value : null;
            match = Regex.Match(svninfo, @"Last Changed Author: ([^\r\n]+)");
            lastAuthor = match.Success ? match.Groups[1].Value : null;
        }

        /// <summary>
        /// Starts the command without a shell or window and captures standard output only. Output
        /// is read to the end before WaitForExit, because waiting first could stall if the child
        /// fills the output pipe.
        /// </summary>
        static string SystemCall(string cmd, string args, string workingDirectory)
        {
            var p = new System.Diagnostics.Process();
            {
                p.StartInfo.FileName = cmd;
                p.StartInfo.Arguments = args;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.WorkingDirectory = workingDirectory;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
            }

            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }
    /// <summary>
    /// Times nested sections: the constructor starts a timer and Dispose completes it, so a using
    /// block brackets the timed code. Timers live in one shared static list and are matched by name
    /// and id.
    /// </summary>
    public struct OProfiler : IDisposable
    {
        #region init
        const int InitCapacity = 100;
        public static void Start(string name, bool printLogOnMobile, int id = 0)
        {
            // indentLevel is the number of timers still open, so nested sections indent further in
            // the log.
            var timer = new StartTime()
            {
                name = name, 
                date = DateTime.Now, 
                id = id,
                indentLevel = list.Count,
                printLogOnMobile = printLogOnMobile
            };
            list.Add(timer);

            // The item "{0,N}" pads the empty first argument to N characters, giving 2 spaces per
            // level; at level 2 it becomes "{0,4}", four spaces before the name.
            if (printLogOnMobile)
                LogMan.Info("{0," + 2 * timer.indentLevel + "}{1} start", "", timer.name);
            else
                LogMan.Profile("{0," + 2 * timer.indentLevel + "}{1} start", "", timer.name);
        }
        /// <summary>
        /// Removes the most recent open timer with this name and id, which need not be the last one
        /// added. It logs elapsed seconds: ticks are 100 ns, so 15,000,000 ticks print as 1.5.
        /// </summary>
        public static void Complete(string name, int id = 0)
        {
            int i = LastIndexOf(name, id);
            var timer = list[i];
            list.RemoveAt(i);
            if (timer.printLogOnMobile)
                LogMan.Info("{0," + 2 * timer.indentLevel + "}{1} complete: {2}", "", name, (DateTime.Now - timer.date).Ticks / 10000000.0);
            else
                LogMan.Profile("{0," + 2 * timer.indentLevel + "}{1} complete: {2}", "", name, (DateTime.Now - timer.date).Ticks / 10000000.0);

        }
        struct StartTime
        {
            public int id;
            public string name;
            public DateTime date;
            public int indentLevel;
            public bool printLogOnMobile;
        }
        /// <summary>
        /// Starts at 1, so ids from the constructor never equal 0, the default id of direct Start
        /// and Complete calls.
        /// </summary>
        static int nextId = 1;
        static System.Collections.Generic.List<StartTime> list = new System.Collections.Generic.List<StartTime>(InitCapacity);
        /// <summary>
        /// Searches newest to oldest, so among duplicate name and id pairs the latest is found;
        /// throws FFException when none matches.
        /// </summary>
        static int LastIndexOf(string name, int id)
        {
            Global.Assert(list.Count > 0);
            int i = list.Count - 1;
            for (; i >= 0; --i)
            {
                var item = list[i];
                if (item.name == name && item.id == id)
                    return i;
            }
            throw new FFException(FFResult.Failed);
        }
        /// <summary>
        /// Each instance takes the next id, keeping two open timers with the same name apart.
        /// </summary>
        public OProfiler(string name, bool printLogOnMobile = false)
        {
            this.id = nextId++;
            this.name = name;
            Start(name, printLogOnMobile, this.id);
        }
        #endregion

        #region IDisposable members
        public string name;
        public int id;
        public void Dispose()
        {
            Complete(name, id);
        }
        #endregion
    }

    /// <summary>
    /// Adds with clamping at plus or minus Max. Only operands of the same sign can overflow, so
    /// mixed signs are added directly.
    /// </summary>
    public static class SafeAdd
    {
        const int Max = 2000000000;
        public static void Add(ref int target, int increasement)
        {
            if (target > 0 && increasement > 0)
            {
                // limit is the room left below Max: target 1,999,999,000 plus 5,000 has room
                // 1,000, so the result clamps to 2,000,000,000. A target already above Max has
                // negative room and is set to Max.
                int limit = Max - target;
                if (limit < increasement)
                {
                    target = Max;
                }
                else
                {
                    target += increasement;
                }
            }
            else if (target < 0 && increasement < 0)
            {
                // Mirrors the positive case: target -1,999,999,000 plus -5,000 gives limit -1,000,
                // which is greater than -5,000, so the result clamps to -2,000,000,000.
                int limit = -Max - target;
                if (limit > increasement)
                {
                    target = -Max;
                }
                else
                {
                    target += increasement;
                }
            }
            else
            {
                target += increasement;
            }
        }
    }
}
