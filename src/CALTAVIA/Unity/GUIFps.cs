/*
 * Tracks a smoothed frame rate and a short list of slow frames and writes both to UI labels.
 * Update measures each frame interval with DateTime.Now and feeds it to an exponential average for
 * the FPS label. While the FrameProfiler singleton is disabled, Update also records frames over 50
 * ms itself; while it is enabled, the profiler reports problem frames through OnProblemFrame
 * instead. Both paths store lags through AddLag into recentLag, which never holds more entries
 * than there are lag labels and drops entries after 10 seconds. Labels are only rewritten while
 * Visible is true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class GUIFps : MonoBehaviour
    {
        /// <summary>
        /// Time constant in seconds of the FPS smoothing filter; a larger value makes the label
        /// react more slowly.
        /// </summary>
        private const float RC = 0.3f;
        /// <summary>
        /// Frames longer than this count as lag, both when recording them and when deciding whether
        /// a new lag may evict an older one.
        /// </summary>
        private const float LagFrameMinTime = 0.05f;
        private const float LagFrameMessageLife = 10f;

        /// <summary>
        /// NaN marks "no sample yet", so the first accepted frame seeds the average directly.
        /// </summary>
        private float fps = float.NaN;
        /// <summary>
        /// Kept oldest first, because entries are only appended or removed in place;
        /// RemoveTimeoutLagMessage depends on that order.
        /// </summary>
        private readonly List<Lag> recentLag = new List<Lag>();
        public UILabel labelFps;
        public UILabel[] labelLags;
        /// <summary>
        /// A default DateTime has zero ticks, which Update uses to detect its first call.
        /// </summary>
        private DateTime lastFrame;
        private bool visible;

        public int FPS { get { return (int)fps; } }

        /// <summary>
        /// Subscribes to the profiler so that problem frames arrive through OnProblemFrame, and
        /// blanks every lag label until a lag is recorded.
        /// </summary>
        public void Awake()
        {
            gameObject.GetComponent<UIPanel>().sortingOrder = 0x7530;
            var profiler = Singleton<FrameProfiler>.Instance;
            profiler.OnProblemFrame += OnProblemFrame;
            for (int i = 0; i < labelLags.Length; i++)
                labelLags[i].text = string.Empty;
        }

        public void Update()
        {
            var now = DateTime.Now;
            // The first call only stores the time, because there is no previous frame to measure
            // against.
            if (lastFrame.Ticks == 0) { lastFrame = now; return; }
            // Clamped to 1 ms so the reciprocal below stays finite when two frames share a
            // timestamp.
            var updateTime = Math.Max((float)(now - lastFrame).TotalSeconds, .001f);
            lastFrame = now;

            var incomeFps = 1f / updateTime;
            // Intervals under 5 ms are discarded. Because every accepted sample is at most 200,
            // the average also stays within 0..200, the range NumberString can index.
            if (incomeFps > 200) return;

            UpdateFps(incomeFps, updateTime);
            UpdateLagFrame(now, updateTime);
        }

        private void UpdateFps(float incomeFps, float deltaTime)
        {
            if (float.IsNaN(fps)) { fps = incomeFps; }
            else
            {
                // Example: dt = 0.02 gives factor 0.02 / 0.32 = 0.0625, so with fps 60 and a 50
                // fps sample the result is 0.9375 * 60 + 0.0625 * 50 = 59.375.
                var factor = deltaTime / (RC + deltaTime);
                fps = (1 - factor) * fps + factor * incomeFps;
            }
            if (labelFps != null && visible)
            {
                labelFps.text = NumberString.Get((int)fps);
            }
        }

        private void UpdateLagFrame(DateTime now, float deltaTime)
        {
            bool lagViewUpdated = false;
            lagViewUpdated |= RemoveTimeoutLagMessage(now);
            // Local detection runs only while the profiler is disabled; otherwise OnProblemFrame
            // supplies the entries.
            if (!Singleton<FrameProfiler>.Instance.Enable &&
                deltaTime > LagFrameMinTime)
            {
                lagViewUpdated |= AddLag(new Lag
                {
                    timeStamp = now,
                    frameTime = deltaTime,
                    msg = LagString.Get(deltaTime)
                });
            }
            if (lagViewUpdated && visible) UpdateLagFrameView();
        }

        private void OnProblemFrame(CapturedFrame frame)
        {
            var lag = new Lag
            {
                timeStamp = DateTime.Now,
                frameTime = (float)frame.deltaTime,
                msg = frame.LogInfo()
            };
            // Frames reported while the panel is hidden are dropped, not queued.
            if (visible && AddLag(lag))
            {
                UpdateLagFrameView();
            }
        }

        /// <summary>
        /// When the list is full, it first tries to evict one shorter frame. It returns true only
        /// if the item was stored, so callers refresh labels only on a change. Example: with three
        /// labels holding 80, 120 and 60 ms, a 100 ms lag evicts the 80 ms entry and is appended
        /// last.
        /// </summary>
        private bool AddLag(Lag item)
        {
            if (recentLag.Count == labelLags.Length) RemoveFirstLagMessageLessThan(item.frameTime);
            if (recentLag.Count < labelLags.Length)
            {
                recentLag.Add(item);
                return true;
            }
            return false;
        }

        private bool RemoveFirstLagMessageLessThan(float deltaTime)
        {
            // Lags under 50 ms never evict anything, so a full list keeps its entries against
            // short frames.
            if (deltaTime < LagFrameMinTime) return false;
            for (int i = 0; i < recentLag.Count; i++)
            {
                if (recentLag[i].frameTime < deltaTime)
                {
                    recentLag.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        private void UpdateLagFrameView()
        {
            for (int i = 0; i < labelLags.Length; i++)
            {
                if (i < recentLag.Count) labelLags[i].text = recentLag[i].msg;
                else labelLags[i].text = string.Empty;
            }
        }

        private bool RemoveTimeoutLagMessage(DateTime now)
        {
            int i = 0;
            // Stops at the first entry younger than 10 s. Every entry before it has expired,
            // because the list is in time order.
            for (i = 0; i < recentLag.Count; i++)
            {
                if ((now - recentLag[i].timeStamp).TotalSeconds < LagFrameMessageLife)
                {
                    break;
                }
            }
            if (i > 0)
            {
                recentLag.RemoveRange(0, i);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Strings for 0..200 are built once so that the per-frame label update allocates none; Get
        /// expects a value within that range.
        /// </summary>
        private static class NumberString
        {
            private static readonly string[] numbers;
            static NumberString()
            {
                numbers = new string[201];
                for (int i = 0; i < numbers.Length; i++)
                    numbers[i] = i.ToString();
            }
            public static string Get(int number) { return numbers[number]; }
        }

        private static class LagString
        {
            private static readonly string[] numbers;
            static LagString()
            {
                numbers = new string[201];
                for (int i = 0; i < numbers.Length; i++)
                    numbers[i] = string.Format("{0}ms", i * 10);
                numbers[numbers.Length - 1] = string.Format(">={0}ms", (numbers.Length - 1) * 10);
            }
            /// <summary>
            /// Each slot covers 10 ms: 0.137 s gives index 13 and "130ms", and any lag of 2 s or
            /// more maps to the last slot, "&gt;=2000ms".
            /// </summary>
            public static string Get(float lagTime)
            {
                var index = (int)(lagTime * 100f);
                if (index >= numbers.Length) return numbers[numbers.Length - 1];
                return numbers[index];
            }
        }

        private struct Lag
        {
            public float frameTime;
            public DateTime timeStamp;
            public string msg;
        }

        /// <summary>
        /// Only a real change is passed to SetActiveEx, so repeated assignments of the same value
        /// do nothing.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    gameObject.SetActiveEx(value);
                    visible = value;
                }
            }
        }

    }
}
