using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Debug = UnityEngine.Debug;
using UnityEngine;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace CALTAVIA.Unity
{
    public struct Problem
    {
        [Flags]
        public enum Type
        {
            LongFrame = 1,
            GC = 1 << 1,
            LuaGC = 1 << 2,
            UnloadUnused = 1 << 3,
            AssetLoad = 1 << 4,
            AssetInstantiate = 1 << 5,
        }

        public Type type;
        public int count;
        public int ms;

        public Problem(Type type, int count, int ms)
        {
            this.type = type;
            this.count = count;
            this.ms = ms;
        }

        public void AddFPSShowInfo(StringBuilder sb)
        {
            if (type == Type.LongFrame)
                return;

            sb.Append(TypeOnFPSShow[type]);

            if (ms > 100)
            {
                sb.Append(':');
                sb.Append(ms);
            }
        }

        static Dictionary<Type, string> TypeOnFPSShow = new Dictionary<Type, string>()
        {
            { Type.LongFrame, "" },
            { Type.GC, "gc" } ,
            { Type.LuaGC, "luagc" } ,
            { Type.UnloadUnused, "resgc" } ,
            { Type.AssetLoad, "load" } ,
            { Type.AssetInstantiate, "clone" } ,
        };
    }

    public class HasGC : IFrameCapturer
    {
        int collectionCount = 0;
        int frameGCCurent = 0;

        public void StartCapture()
        {
            collectionCount = GC.CollectionCount(0);
            frameGCCurent = 0;
        }

        public void StopCapture()
        {
            collectionCount = 0;
            frameGCCurent = 0;
        }

        public void Update(CapturedFrame frame)
        {
            var curr = GC.CollectionCount(0);
            frameGCCurent = Math.Max(curr - collectionCount, 0);
            collectionCount = curr;
            if (frameGCCurent > 0)
            {
                frame.AddProblem(new Problem(Problem.Type.GC, frameGCCurent, 0));
            }
        }

        public void FrameClear()
        {
            frameGCCurent = 0;
        }

        public void LogCaptured(StringBuilder sb, bool verbose)
        {
            if (frameGCCurent == 1)
            {
                sb.Append(", GC");
            }
            else if (frameGCCurent > 1)
            {
                sb.AppendFormat(", GC *{0}", frameGCCurent);
            }
        }
    }

    public class SubProfile : IFrameCapturer
    {
        struct Item
        {
            public string name;
            public double time;

            public Item(string name, double time)
            {
                this.name = name;
                this.time = time;
            }
        }

        class SubCategory
        {
            public readonly List<Item> items = new List<Item>();
            public double time;
            public int count;

            public void Clear()
            {
                this.time = 0;
                this.count = 0;
                items.Clear();
            }
        }

        readonly Dictionary<Problem.Type, SubCategory> data = new Dictionary<Problem.Type, SubCategory>();

        public void StartCapture()
        {
            FrameClear();
        }

        public void StopCapture()
        {
            FrameClear();
        }

        public void Update(CapturedFrame frame)
        {
            var enu = data.GetEnumerator();
            while (enu.MoveNext())
            {
                var cate = enu.Current.Value;
                if (cate.count > 0)
                    frame.AddProblem(new Problem(enu.Current.Key, cate.count, (int)(cate.time * 1000)));
            }
        }

        public void FrameClear()
        {
            var enu = data.GetEnumerator();
            while (enu.MoveNext())
                enu.Current.Value.Clear();
        }

        public void LogCaptured(StringBuilder sb, bool verbose)
        {
            var enu = data.GetEnumerator();
            while (enu.MoveNext())
            {
                var cate = enu.Current.Value;
                if (cate.count > 0)
                {
                    sb.Append(", ");
                    sb.AppendFormat("{0}*{1} [{2}ms]", enu.Current.Key, cate.count, (int)(cate.time * 1000));

                    if (verbose)
                    {
                        sb.Append('{');

                        for (int i = 0; i < cate.items.Count; i++)
                        {
                            if (i > 0) sb.Append(", ");

                            sb.Append(cate.items[i].name);
                            if (cate.items[i].time > 0.01)
                            {
                                sb.Append("[");
                                sb.Append((int)(1000 * cate.items[i].time));
                                sb.Append("ms]");
                            }
                        }

                        sb.Append('}');
                    }
                }
            }
        }

        public void AddProfileItem(Problem.Type type, string info, double totalSeconds)
        {
            if (!data.ContainsKey(type))
                data.Add(type, new SubCategory());

            var cate = data[type];
            cate.time += totalSeconds;
            cate.count++;
            cate.items.Add(new Item(info, totalSeconds));
        }
    }

    public class CapturedFrame : IDisposable
    {
        public int frame;
        public double time;
        public double deltaTime;
        public Problem.Type problemFlags;
        public TempList<Problem> problems;

        public static CapturedFrame Alloc(int frame, double time, double deltaTime)
        {
            var cf = ObjectPool<CapturedFrame>.Alloc();
            cf.frame = frame;
            cf.time = time;
            cf.deltaTime = deltaTime;
            cf.problems = TempList<Problem>.Alloc();
            cf.problemFlags = 0;
            return cf;
        }

        public void AddProblem(Problem p)
        {
            problems.Add(p);
            problemFlags |= p.type;
        }

        public void Dispose()
        {
            frame = 0;
            time = 0;
            deltaTime = 0;
            if (problems != null)
                problems.Dispose();
            problems = null;
            ObjectPool<CapturedFrame>.Dealloc(this);
        }

        public string LogInfo()
        {
            var sb = new StringBuilder();

            for (int i = 0; i < problems.Count; i++)
            {
                problems[i].AddFPSShowInfo(sb);
                sb.Append(" ");
            }

            sb.Append((int)(deltaTime * 1000));
            sb.Append("ms");
            return sb.ToString();
        }
    }

    public class FrameProfiler : Singleton<FrameProfiler>
    {
        class ProfileItem : IDisposable
        {
            Problem.Type type;
            string info;
            DateTime begin;

            public static ProfileItem Alloc(Problem.Type type, string info)
            {
                var pi = ObjectPool<ProfileItem>.Alloc();
                pi.type = type;
                pi.info = info;
                pi.begin = System.DateTime.Now;
                return pi;
            }

            public void Dispose()
            {
                Instance.AddProfileItem(type, info, (DateTime.Now - begin).TotalSeconds);
                ObjectPool<ProfileItem>.Dealloc(this);
            }
        }

        static readonly WaitForEndOfFrame WaitEndOfFrame = new WaitForEndOfFrame();
        static readonly EmptyDisposable EmptyDisposable = new EmptyDisposable();

        public System.Action<CapturedFrame> OnProblemFrame;
        public LogMan.Tag LogLevel = LogMan.Tag.Log;
        public bool LogVerbose = true;
        public Problem.Type LogWhenProblem = Problem.Type.LongFrame | Problem.Type.GC | Problem.Type.LuaGC | Problem.Type.UnloadUnused;
        public bool UserEndOfFrame = false;

        private bool enabled = false;
        DateTime lastEndOfFrame;
        double deltaTime = 0;
        double time = 0;
        int frameIndex = 0;
        bool frameUpdated = false;

        readonly IFrameCapturer[] capturers;
        readonly SubProfile profileItems = new SubProfile();
        readonly StringBuilder sb = new StringBuilder();

        public static IDisposable Profile(Problem.Type type, string info)
        {
            if (!Instance.enabled) return EmptyDisposable;
            return ProfileItem.Alloc(type, info);
        }

        public FrameProfiler()
        {
            capturers = new IFrameCapturer[] { new HasGC(), this.profileItems };
            CoroutineHost.OnUpdate += Update;
        }

        public void Run()
        {
            CoroutineHost.RunCoroutine(Loop());
        }

        public bool Enable
        {
            get { return enabled; }
            set
            {
                if (enabled == value)
                    return;
                enabled = value;
                if (!enabled)
                {
                    Clear();
                }
            }
        }

        IEnumerator Loop()
        {
            while (true)
            {
                if (UserEndOfFrame)
                {                
                    yield return WaitEndOfFrame;
                    if (frameUpdated)
                    {
                        HandleFrame();
                        frameUpdated = false;
                    }
                }
                else
                {
                    yield return null;
                }
            }
        }

        void Update()
        {
            if (UserEndOfFrame)
                frameUpdated = true;
            else
                HandleFrame();
        }

        void HandleFrame()
        {
            if (enabled)
            {
                if (lastEndOfFrame.Ticks == 0)
                {
                    FirstFrame();
                }
                else
                {
                    MiddleFrame();
                }
            }
        }

        void FirstFrame()
        {
            lastEndOfFrame = DateTime.Now;
            deltaTime = 0;
            time = 0;
            frameIndex = 0;
            for (int i = 0; i < capturers.Length; i++)
                capturers[i].StartCapture();
        }

        void Clear()
        {
            lastEndOfFrame = new DateTime();
            deltaTime = 0;
            time = 0;
            frameIndex = 0;
            for (int i = 0; i < capturers.Length; i++)
                capturers[i].StopCapture();
        }

        void MiddleFrame()
        {
            var now = System.DateTime.Now;
            deltaTime = Math.Max((now - lastEndOfFrame).TotalSeconds, 0);
            time += deltaTime;
            ++frameIndex;
            lastEndOfFrame = now;


            var frame = CapturedFrame.Alloc(frameIndex, time, deltaTime);            
            if (deltaTime > 0.055)
                frame.AddProblem(new Problem(Problem.Type.LongFrame, 1, 0));
            for (int i = 0; i < capturers.Length; i++)
                capturers[i].Update(frame);

            if (enabled)
            {
                if ((frame.problemFlags & LogWhenProblem) != 0)
                {
                    LogCapturedFrame();

                    if (OnProblemFrame != null)
                        OnProblemFrame(frame);
                }
            }

            frame.Dispose();

            for (int i = 0; i < capturers.Length; i++)
                capturers[i].FrameClear();
        }

        void AddProfileItem(Problem.Type type, string info, double totalSeconds)
        {
            profileItems.AddProfileItem(type, info, totalSeconds);
        }

        void LogCapturedFrame()
        {
            sb.Length = 0;
            sb.AppendFormat("Frame time: {0}ms", (int)(deltaTime * 1000));

            for (int i = 0; i < capturers.Length; i++)
                capturers[i].LogCaptured(sb, LogVerbose);

            LogMan.LogWithLevel(LogLevel, sb.ToString(), false);
        }
    }
#if ENABLE_PROFILER

    class ProfileHelper
    {
        [System.Diagnostics.Conditional("ENABLE_PROFILER")]
        public static void SetMaxProfileBuffer()
        {
            UnityEngine.Profiler.maxNumberOfSamplesPerFrame = -1;
        }

        [System.Diagnostics.Conditional("ENABLE_PROFILER")]
        public static void BeginSample(string key)
        {
        }

        [System.Diagnostics.Conditional("ENABLE_PROFILER")]
        public static void EndSample()
        {
        }
    }
#endif
}
