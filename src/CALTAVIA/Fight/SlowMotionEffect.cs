/*
 * Changes the game time scale at keyframe times. Frames sorted by start time move from a pending
 * queue to a ready queue once CurrentTime reaches them, and each ready frame's scale is set
 * through a serial taken at start. Finish sets that serial back to scale 1.
 */
using System;

namespace CALTAVIA.Fight
{
    //技能效果：慢动作
    public class SlowMotionEffect : Effect
    {
        private readonly System.Collections.Generic.LinkedList<SlowMotionKeyFrame> _prepareFrames = new System.Collections.Generic.LinkedList<SlowMotionKeyFrame>();
        private readonly System.Collections.Generic.LinkedList<SlowMotionKeyFrame> _castingFrames = new System.Collections.Generic.LinkedList<SlowMotionKeyFrame>();

        private SlowMotionEffectData data;
        /// <summary>
        /// Handle for this effect's time-scale entry; every set, including the final reset, goes
        /// through it.
        /// </summary>
        private TimeScaleManager.Serial scaleSerial;

        protected override void _OnInit(EffectData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool canDisperse = true)
        {
            this.data = data as SlowMotionEffectData;
        }

        public override void OnPreRecycle()
        {
            _prepareFrames.Clear();
            _castingFrames.Clear();

            base.OnPreRecycle();
        }

        public override void OnStateStart()
        {
            data.frames.Sort(SlowMotionKeyFrame.Compare);
            _prepareFrames.Clear();
            for (int i = 0; i < data.frames.Count; ++i)
                _prepareFrames.AddLast(data.frames[i]);
            scaleSerial = TimeScaleManager.Instance.NewGameScaleSerial();
        }

        public override bool OnStateTick(float deltaTime)
        {
            // Releases every frame whose startTime is not after CurrentTime, so several can come
            // out in one tick.
            while (_prepareFrames.Count > 0)
            {
                SlowMotionKeyFrame frame = _prepareFrames.First.Value;
                if (frame.startTime > this.CurrentTime)
                    break;

                _prepareFrames.RemoveFirst();
                _castingFrames.AddLast(frame);
            }

            // Applies released frames in start-time order, the latest one last; e.g. frames at 0.1
            // and 0.2 reached together are set in that order.
            while (_castingFrames.Count > 0)
            {
                SlowMotionKeyFrame frame = _castingFrames.First.Value;
                _castingFrames.RemoveFirst();

                TimeScaleManager.Instance.SetGameTimeScale(scaleSerial, frame.scale);
            }

            return true;
        }

        public override void OnStateFinish(bool interrupt)
        {
            _prepareFrames.Clear();
            _castingFrames.Clear();
            TimeScaleManager.Instance.SetGameTimeScale(scaleSerial, 1);
        }
    }
}
