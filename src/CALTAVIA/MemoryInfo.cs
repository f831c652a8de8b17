using System;
using System.IO;

namespace CALTAVIA
{
    /// <summary>
    /// The process's proportional set size (PSS), read from the system's per-process memory
    /// report, and a cached copy of it that is refreshed at most once per sample interval.
    /// </summary>
    public static class MemoryInfo
    {
        private const string RollupPath = "/proc/self/smaps_rollup";

        private static TimeSpan sampleInterval = TimeSpan.FromSeconds(5);
        private static DateTime lastSample = DateTime.MinValue;
        private static long cachedPssKb;

        /// <summary>True where the system gives the process's memory report.</summary>
        public static bool Implemented
        {
            get { return File.Exists(RollupPath); }
        }

        public static void SetSampleInterval(TimeSpan interval)
        {
            sampleInterval = interval;
        }

        /// <summary>PSS in KB, 0 where the report can't be read.</summary>
        public static long GetMemoryPssKb()
        {
            string report = GetDumpsysMemoryInfo();
            foreach (string line in report.Split('\n'))
            {
                if (!line.StartsWith("Pss:"))
                    continue;
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                long kb;
                if (parts.Length >= 2 && long.TryParse(parts[1], out kb))
                    return kb;
            }
            return 0;
        }

        /// <summary>The whole memory report of the process, empty where it can't be read.</summary>
        public static string GetDumpsysMemoryInfo()
        {
            try
            {
                return Implemented ? File.ReadAllText(RollupPath) : string.Empty;
            }
            catch (IOException)
            {
                return string.Empty;
            }
        }

        public static void CachePssOnIntervalUpdate()
        {
            DateTime now = DateTime.UtcNow;
            if (now - lastSample < sampleInterval)
                return;
            lastSample = now;
            cachedPssKb = GetMemoryPssKb();
        }

        public static long GetCachedPssKb()
        {
            return cachedPssKb;
        }
    }
}
