/*
 * Reads per-core CPU frequencies from the Linux sysfs tree on Android and turns them into a debug
 * text. IsSupported gates the work, so unsupported platforms get a fixed message. GetCpuFreq walks
 * the numbered core directories and, for each core, reads three frequency files through ReadInt,
 * which turns a missing or unparsable file into null. FormatCpuFreqInfo writes one line per
 * record, with a percentage and MHz when all three values exist and the raw values otherwise.
 */
using UnityEngine;
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace CALTAVIA.Unity {
    /// <summary>
    /// 为 CPU查看 提供信息
    /// </summary>
    internal class CPUInfo {

        /// <summary>
        /// 判断 CPU 信息查看是否可行
        /// </summary>
        /// <returns></returns>
        public static bool IsSupported() {
            // Checking the directory first matters because GetCpuFreq calls
            // Directory.GetDirectories on it, and that call throws when the directory does not
            // exist.
            return Application.platform == RuntimePlatform.Android &&
                Directory.Exists(CpusPath);
        }
        
        /// <summary>
        /// Format CPU info for debug.
        /// </summary>
        /// <returns></returns>
        public static string FormatCpuFreqInfo() {
            if (IsSupported() == false) {
                return "CPU info is not supported on this platform";
            }

            var sb = new StringBuilder(1000);
            var cpusFreq = GetCpuFreq();
            for (int i = 0; i < cpusFreq.Count; i++) {
                var freq = cpusFreq[i];
                if (freq.cur != null && freq.max != null && freq.min != null) {  // 都要除以1000, 因为读取的单位是KHz
                    
                    // Example: cur=1200000, max=2000000, min=300000 gives 60.0%, 1200M, range
                    // 300M~2000M. The percentage is the current value against the maximum.
                    sb.AppendFormat("{0} {1,5:F1}% {2,6:F0}M[{3,6:F0}M~{4,6:F0}M]\n", freq.name, freq.cur.Value / freq.max.Value * 100f, freq.cur.Value / 1000f, freq.min.Value / 1000f, freq.max.Value / 1000f);

                } else {
                    // A null float? is formatted as an empty string, so a core with all three
                    // files missing prints as "cpuN [~]".
                    sb.AppendFormat("{0} {1}[{2}~{3}]\n", freq.name, freq.cur, freq.min, freq.max);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Get CPU frequencies.
        /// </summary>
        /// <returns></returns>
        public static List<CPUFreq> GetCpuFreq() {
            var list = new List<CPUFreq>(10);
            // The list keeps the order GetDirectories returns; no sorting is done here.
            foreach (var path in Directory.GetDirectories(CpusPath)) {
                var cpuName = Path.GetFileName(path);
                if (Regex.IsMatch(cpuName, @"^cpu\d+$") == false) {  // make sure is cpu0, cpu1... or else skip
                    continue;
                }

                list.Add(new CPUFreq{
                    name = cpuName,
                    cur = ReadInt(GetCpuCurFreqPathFormat(cpuName)),
                    max = ReadInt(GetCpuMaxFreqPathFormat(cpuName)),
                    min = ReadInt(GetCpuMinFreqPathFormat(cpuName)),
                });
            }
            return list;
        }


        /// <summary>
        /// Returns a float despite its name. IO, format and isolated-storage errors become null,
        /// while any other exception type reaches the caller.
        /// </summary>
        static float? ReadInt(string path) {
            try {
                if (File.Exists(path) == false) {
                    return null;
                }

                return float.Parse(File.ReadAllText(path));
            } catch (IOException) {
                return null;
            } catch (FormatException) {
                return null;
            } catch (IsolatedStorageException) {
                return null;
            }
        }
        
        const string CpusPath = "/sys/devices/system/cpu";

        static string GetCpuCurFreqPathFormat(string cpuName) {
            return CpusPath + "/" + cpuName + "/cpufreq/scaling_cur_freq";
        }
        
        static string GetCpuMaxFreqPathFormat(string cpuName) {
            // The current value comes from scaling_cur_freq, but max and min come from the
            // cpuinfo_ limits.
            return CpusPath + "/" + cpuName + "/cpufreq/cpuinfo_max_freq";
        }

        static string GetCpuMinFreqPathFormat(string cpuName) {
            return CpusPath + "/" + cpuName + "/cpufreq/cpuinfo_min_freq";
        }


        /// <summary>
        /// A null field means that core's file was missing or unparsable; values are kept in KHz as
        /// read.
        /// </summary>
        public class CPUFreq {
            public string name;
            public float? cur;
            public float? max;
            public float? min;
        }
    }
}
