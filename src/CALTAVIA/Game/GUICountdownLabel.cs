using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Counts down on the label of its game object: Begin starts from the time left, the label
    /// shows it as hours:minutes:seconds (passed through the Customizer when one is set), and when
    /// it runs out TimeDue fires and the idle text comes back. Begin does nothing while On is off;
    /// ForceBegin turns it on first.
    /// </summary>
    public class GUICountdownLabel : MonoBehaviour
    {
        public delegate string CustomizationHandler(string remainingTimeText, TimeSpan remaining);

        /// <summary>
        /// Turns the remaining time text into the text the label shows.
        /// </summary>
        public abstract class PostCustomizer
        {
            public abstract string Customize(string remainingTimeText, TimeSpan remaining);
        }

        /// <summary>
        /// A customizer that asks its Handler; without one the text stays as it is.
        /// </summary>
        public class GeneralCustomizer : PostCustomizer
        {
            public CustomizationHandler Handler;

            public override string Customize(string remainingTimeText, TimeSpan remaining)
            {
                return Handler != null ? Handler(remainingTimeText, remaining) : remainingTimeText;
            }
        }

        public event EventHandler TimeDue;

        private readonly List<LuaFunction> timeDueLuaActions = new List<LuaFunction>();
        private UILabel label;
        private string idleText;
        private float dueAt;

        public bool On = true;

        public bool Counting { get; private set; }

        public PostCustomizer Customizer { get; set; }

        void Awake()
        {
            label = GetComponent<UILabel>();
        }

        public void Begin(TimeSpan remaining)
        {
            Begin((float)remaining.TotalSeconds);
        }

        public void Begin(long remainingSeconds)
        {
            Begin((float)remainingSeconds);
        }

        public void Begin(float remainingSeconds)
        {
            if (!On)
            {
                return;
            }
            dueAt = Time.realtimeSinceStartup + remainingSeconds;
            Counting = true;
            _ShowRemaining();
        }

        public void ForceBegin(long remainingSeconds)
        {
            On = true;
            Begin(remainingSeconds);
        }

        public void End()
        {
            Counting = false;
            _ShowIdle();
        }

        public void SetIdleText(string text)
        {
            idleText = text;
            if (!Counting)
            {
                _ShowIdle();
            }
        }

        public void AddTimeDueLuaAction(LuaFunction func)
        {
            if (func != null)
            {
                timeDueLuaActions.Add(func);
            }
        }

        /// <summary>
        /// Forgets everything that waits for the countdown to run out.
        /// </summary>
        public void ResetTimeDue()
        {
            TimeDue = null;
            timeDueLuaActions.Clear();
        }

        void Update()
        {
            if (!Counting)
            {
                return;
            }
            if (Time.realtimeSinceStartup < dueAt)
            {
                _ShowRemaining();
                return;
            }
            Counting = false;
            _ShowIdle();
            if (TimeDue != null)
            {
                TimeDue(this, EventArgs.Empty);
            }
            for (int i = 0; i < timeDueLuaActions.Count; i++)
            {
                timeDueLuaActions[i].Call();
            }
        }

        private void _ShowRemaining()
        {
            if (label == null)
            {
                return;
            }
            TimeSpan remaining = TimeSpan.FromSeconds(Math.Max(0.0, Math.Ceiling(dueAt - Time.realtimeSinceStartup)));
            string text = TimeUtil.FormatTimeSpanDetailByHMS(remaining);
            label.text = Customizer != null ? Customizer.Customize(text, remaining) : text;
        }

        private void _ShowIdle()
        {
            if (label != null && idleText != null)
            {
                label.text = idleText;
            }
        }
    }
}
