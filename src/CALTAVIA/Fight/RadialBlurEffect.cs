/*
 * Animates the fight camera's radial blur through keyframes sorted by start time, lerping the
 * amount between the previous and current frame every tick. It starts from an implicit frame at
 * time 0 with amount 0, adds a closing frame at EffectiveTime with amount 0 after the last
 * configured one, and turns the blur off at finish.
 */
using System;

namespace CALTAVIA.Fight
{
    //技能效果：径向模糊
    public class RadialBlurEffect : Effect
    {
        /// <summary>
        /// Frames not yet reached, earliest first; the tick logic relies on the sort done in
        /// OnStateStart.
        /// </summary>
        private readonly System.Collections.Generic.LinkedList<RadialBlurKeyFrame> _prepareFrames = new System.Collections.Generic.LinkedList<RadialBlurKeyFrame>();
        private RadialBlurKeyFrame _lastFrame = null;
        /// <summary>
        /// _lastFrame and _castingFrame are the start and end of the segment being interpolated.
        /// </summary>
        private RadialBlurKeyFrame _castingFrame = null;

        private RadialBlurEffectData data;

        protected override void _OnInit(EffectData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool canDisperse = true)
        {
            this.data = data as RadialBlurEffectData;
        }

        public override void OnPreRecycle()
        {
            _prepareFrames.Clear();
            _lastFrame = null;
            _castingFrame = null;
            base.OnPreRecycle();
        }

        public override void OnStateStart()
        {
            data.frames.Sort(RadialBlurKeyFrame.Compare);
            _prepareFrames.Clear();
            for (int i = 0; i < data.frames.Count; ++i)
                _prepareFrames.AddLast(data.frames[i]);
            _lastFrame = new RadialBlurKeyFrame(0, 0);
        }

        public override bool OnStateTick(float deltaTime)
        {
            if (_prepareFrames.Count > 0)
            {
                RadialBlurKeyFrame front = _prepareFrames.First.Value;
                if (_castingFrame == null)
                {
                    _prepareFrames.RemoveFirst();
                    _castingFrame = front;
                }

                // Advances at most one frame per tick, once CurrentTime passes the current
                // target's start.
                if (_prepareFrames.Count > 0 && this.CurrentTime > _castingFrame.startTime)
                {
                    _lastFrame = _castingFrame;
                    _castingFrame = _prepareFrames.First.Value;
                    _prepareFrames.RemoveFirst();
                }
            }
            else
            {
                // 最后一帧回到原始参数
                if (_castingFrame != null)
                {
                    if (CurrentTime > _castingFrame.startTime)
                    {
                        _lastFrame = _castingFrame;
                        _castingFrame = new RadialBlurKeyFrame(this.EffectiveTime, 0f);
                    }
                }
            }

            if (_castingFrame != null)
            {
                // Fraction through the segment: last frame at 0.2 with amount 1, target at 0.5
                // with amount 0, CurrentTime 0.35 gives 0.5 and amount 0.5. Equal start times use
                // 1 to avoid dividing by zero.
                float lerp = (this.CurrentTime - _lastFrame.startTime);
                if (_castingFrame.startTime > _lastFrame.startTime)
                    lerp /= (_castingFrame.startTime - _lastFrame.startTime);
                else
                    lerp = 1;

                float amount = FFMathf.Lerp(_lastFrame.amount, _castingFrame.amount, lerp);

                FightCameraManager.Instance.SetRadialBlur(true, data.Center, amount);
            }

            return true;
        }

        public override void OnStateFinish(bool interrupt)
        {
            _prepareFrames.Clear();
            _castingFrame = null;
            FightCameraManager.Instance.SetRadialBlur(false, FFVector2.zero, 0f);
        }
    }
}
