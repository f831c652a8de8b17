/*
 * Plays a 2D sound when a UIProgressBar starts moving in a configured way. Each frame, Update
 * samples the bar value into a fixed-length ring of StatusRecord nodes marked Increased, Decreased
 * or Still. It then steps a four-phase state machine. Peace waits for a first matching event, and
 * Starting waits up to startCondition.FrameCount frames for enough matches before playing the
 * sound. Motion watches for the end event, and Ending waits for enough end matches before
 * returning to Peace. The ring is built once in Awake and reused from then on.
 */
namespace CALTAVIA.Game
{
    using Unique.Audio;
    using UnityEngine;

    [RequireComponent(typeof(UIProgressBar))]
    public class UIProgressBarSound : MonoBehaviour
    {
        /// <summary>
        /// Name passed to AudioEngine.Play2DSound; the sound plays only when sound effects are
        /// enabled in SettingsMan.
        /// </summary>
        [SerializeField]
        private string soundName;
        [SerializeField]
        private Condition startCondition;
        [SerializeField]
        private Condition endCondition;
        private UIProgressBar bar;
        /// <summary>
        /// Oldest and newest nodes of the history list. TakeRecord moves the oldest node to the
        /// newest end each frame, so the list length never changes after Awake.
        /// </summary>
        private StatusRecord firstRecord;
        private StatusRecord lastRecord;
        private Phase phase;
        private int frameCount;
        /// <summary>
        /// Bar value from the previous frame. It starts at 0, so the first sample counts as
        /// Increased for any positive bar value.
        /// </summary>
        private float lastSampledValue;

        private void Awake()
        {
            this.bar = base.GetComponent<UIProgressBar>();
            this.phase = Phase.Peace;
            this.firstRecord = new StatusRecord();
            // The history holds as many records as the longer of the two conditions' frame
            // windows. For example, a start of 5 and an end of 3 give five nodes linked by Prev
            // and Next.
            int maxFrameCount = System.Math.Max(this.startCondition.FrameCount, this.endCondition.FrameCount);
            StatusRecord record = this.firstRecord;
            for (int i = 1; i < maxFrameCount; i++)
            {
                record.Next = new StatusRecord();
                record.Next.Prev = record;
                record = record.Next;
            }
            this.lastRecord = record;
        }

        private void StartBlast()
        {
            if (Bean<SettingsMan>.Instance.SoundEffectEnabled)
            {
                AudioEngine.Play2DSound(soundName);
            }
        }

        private float SampleBarValue()
        {
            if (bar == null)
            {
                return 0f;
            }
            return bar.value;
        }

        private void TakeRecord()
        {
            StatusRecord record = this.firstRecord;
            // With fewer than two nodes there is nothing to rotate, and no event is recorded.
            if ((record != null) && (record.Next != null))
            {
                this.firstRecord = record.Next;
                this.firstRecord.Prev = null;
                record.Next = null;
                record.Prev = this.lastRecord;
                this.lastRecord.Next = record;
                this.lastRecord = record;

                float sampled = this.SampleBarValue();
                // The event compares this frame's value with the last one: 0.4 after 0.3 is
                // Increased, and equal values are Still.
                lastRecord.Event = (sampled > lastSampledValue) ? BarValueEvent.Increased : (sampled < lastSampledValue) ? BarValueEvent.Decreased : BarValueEvent.Still;
                lastSampledValue = sampled;
            }
        }

        private void Update()
        {
            if (this.bar == null)
            {
            }
            else
            {
                this.TakeRecord();
                int larger;
                switch (this.phase)
                {
                    case Phase.Peace:
                        // Any single matching event anywhere in the history moves Peace to
                        // Starting; frameCount starts the timing window at 1.
                        if (this.startCondition.Count(this.lastRecord) > 0)
                        {
                            this.phase = Phase.Starting;
                            this.frameCount = 1;
                        }
                        return;

                    case Phase.Starting:
                        this.frameCount++;
                        // Starting returns to Peace once more than startCondition.FrameCount
                        // frames pass without the count being met. With FrameCount 5 and
                        // eventCount 3, three matching records in the history by the fifth frame
                        // play the sound.
                        if (this.frameCount > this.startCondition.FrameCount)
                        {
                            this.phase = Phase.Peace;
                            return;
                        }
                        larger = this.startCondition.Count(this.lastRecord);
                        if (this.startCondition.IsConditionMet(larger))
                        {
                            this.phase = Phase.Motion;
                            this.StartBlast();
                        }
                        return;

                    case Phase.Motion:
                        if (this.endCondition.Count(this.lastRecord) > 0)
                        {
                            this.phase = Phase.Ending;
                            this.frameCount = 1;
                        }
                        return;                    
                    
                    case Phase.Ending:
                        break;
                    default:
                        return;
                }

                // Ending mirrors Starting. If the end count is not met within
                // endCondition.FrameCount frames, it returns to Motion; meeting it returns to
                // Peace, where a later start can play the sound again.
                this.frameCount++;
                if (this.frameCount > this.endCondition.FrameCount)
                {
                    this.phase = Phase.Motion;
                }
                else
                {
                    int count = this.endCondition.Count(this.lastRecord);
                    if (this.endCondition.IsConditionMet(count))
                    {
                        this.phase = Phase.Peace;
                    }
                }
            }
        }

        public enum BarValueEvent
        {
            Still,
            Increased,
            Decreased,
            Changed
        }

        [System.Serializable]
        public class Condition
        {
            [SerializeField]
            private BarValueEvent eventType;
            [SerializeField]
            private int frameCount;
            [SerializeField]
            private int eventCount;

            #region Properties

            public int FrameCount { get { return frameCount; } set { frameCount = value; } }

            #endregion

            /// <summary>
            /// Counts matching records by walking Prev from end across the whole history, not just
            /// this condition's own frameCount records. Changed matches any record that is not
            /// Still, since records themselves are only marked Increased, Decreased or Still.
            /// </summary>
            public int Count(StatusRecord end)
            {
                int count = 0;
                for (StatusRecord record = end; record != null; record = record.Prev)
                {
                    if ((eventType == BarValueEvent.Changed && record.Event != BarValueEvent.Still) || eventType == record.Event)
                    {
                        count++;
                    }
                }
                return count;
            }

            /// <summary>
            /// Met when at least eventCount matching records were found; an eventCount of 0 or less
            /// is met on the first check.
            /// </summary>
            public bool IsConditionMet(int count)
            {
                return count >= this.eventCount;
            }
        }

        public class StatusRecord
        {
            public BarValueEvent Event { get; set; }

            public StatusRecord Prev { get; set; }

            public StatusRecord Next { get; set; }
        }

        public enum Phase
        {
            Peace,
            Starting,
            Motion,
            Ending
        }
    }
}
