using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// Logs the process memory (PSS) and the managed heap with a tag, on demand (state changes,
    /// low memory) and, while TickMemInfo is on, every few seconds.
    /// </summary>
    public class MemInfoHelper
    {
        private const float TickInterval = 5f;

        private static MemInfoHelper instance;

        public static MemInfoHelper Instance
        {
            get
            {
                if (instance == null)
                    instance = new MemInfoHelper();
                return instance;
            }
        }

        public bool TickMemInfo = false;

        private float elapsed;

        public void Tick(float deltaTime)
        {
            if (!TickMemInfo)
                return;
            elapsed += deltaTime;
            if (elapsed < TickInterval)
                return;
            elapsed = 0;
            PrintMemInfo("tick");
        }

        public void PrintMemInfo(string tag)
        {
            LogMan.Log(string.Format("[MemInfo] {0}: pss {1}, mono used {2}/{3}",
                tag,
                StringUtil.BytesFormatString(MemoryInfo.GetMemoryPssKb() << 10),
                StringUtil.BytesFormatString(Profiler.GetMonoUsedSize()),
                StringUtil.BytesFormatString(Profiler.GetMonoHeapSize())));
        }
    }
}
