/*
 * Animates the caster's Scale through keyframes sorted by start time, lerping between the previous
 * and current frame every tick. It starts from an implicit frame at time 0 with scale 1, adds a
 * closing frame at EffectiveTime with scale 1 after the last configured one, and sets Scale back
 * to 1 at finish.
 */
using System;

namespace CALTAVIA.Fight
{
    //技能效果：缩放
    public class ScaleEffect : Effect
    {
        /// <summary>
        /// Frames not yet reached, earliest first; emptied from the front as time passes.
        /// </summary>
        private readonly System.Collections.Generic.LinkedList<ScaleKeyFrame> _prepareFrames = new System.Collections.Generic.LinkedList<ScaleKeyFrame>();
        private ScaleKeyFrame _lastFrame = null;
        private ScaleKeyFrame _castingFrame = null;

        private ScaleEffectData data;

        protected override void _OnInit(EffectData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool canDisperse = true)
        {
           this.data = data as ScaleEffectData;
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
            data.frames.Sort(ScaleKeyFrame.Compare);
            _prepareFrames.Clear();
            for (int i = 0; i < data.frames.Count; ++i)
                _prepareFrames.AddLast(data.frames[i]);
            // Implicit first frame, so the first segment grows or shrinks from normal size.
            _lastFrame = new ScaleKeyFrame(0, 1);
        }

        public override bool OnStateTick(float deltaTime)
        {
            if (_prepareFrames.Count > 0)
            {
                ScaleKeyFrame front = _prepareFrames.First.Value;
                // On the first tick the earliest frame becomes the target without waiting for its
                // start time.
                if (_castingFrame == null)
                {
                    _prepareFrames.RemoveFirst();
                    _castingFrame = front;
                }

                if (this.CurrentTime > _castingFrame.startTime && _prepareFrames.Count > 0)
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
                        // Closing frame back to scale 1 at EffectiveTime, added once the last
                        // configured frame's time has passed.
                        _castingFrame = new ScaleKeyFrame(this.EffectiveTime, 1f);
                    }
                }
            }

            if (_castingFrame != null)
            {
                // E.g. last frame at 0 with scale 1, target at 0.4 with scale 2, CurrentTime 0.1
                // gives lerp 0.25 and scale 1.25; equal start times use 1.
                float lerp = (this.CurrentTime - _lastFrame.startTime);
                if (_castingFrame.startTime > _lastFrame.startTime)
                    lerp /= (_castingFrame.startTime - _lastFrame.startTime);
                else
                    lerp = 1;

                float scale = FFMathf.Lerp(_lastFrame.scale, _castingFrame.scale, lerp);

                // Only a Character caster is scaled; for other casters the frames still advance
                // but nothing changes.
                Client.Character.Character caster = this._caster as Client.Character.Character;
                if (caster != null)
                {
                    caster.Scale = scale;
                }
            }

            return true;
        }

        public override void OnStateFinish(bool interrupt)
        {
            _prepareFrames.Clear();
            _castingFrame = null;
            Client.Character.Character caster = this._caster as Client.Character.Character;
            if (caster != null)
            {
                caster.Scale = 1f;
            }
        }
    }
}
