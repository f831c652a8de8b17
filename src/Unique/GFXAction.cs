/*
 * Plays one action described by a GFXActionData against a model. Play copies the data's effect and
 * sound keyframes into queues, and each Tick advances an effective timer by deltaTime times Speed
 * and fires every queued keyframe whose start time has been reached. Effect keyframes spawn GFX
 * instances placed on a bone or relative to the model, sound keyframes play on the model, and
 * hide-model keyframes lock the model invisible over a time window. Spawned effects keep being
 * ticked after the action stops, until each reports it has disappeared, while a shader animation
 * runs on its own timer. Destroy stops all of this and undoes the shader changes.
 */
using CALTAVIA;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Unique
{
    public class GFXAction
    {
        /// <summary>
        /// Static, so setting it mutes the sound keyframes of every action at once; effects still
        /// play.
        /// </summary>
        public static bool Silence = false;

        private GFXActionData _data;
        private Model _model;
        private Counter _effectiveTimer;
        private bool _isPlaying;
        /// <summary>
        /// True while this action holds the model's visibility lock for a hide keyframe; Stop uses
        /// it to release the lock.
        /// </summary>
        private bool _inHideState = false;
        /// <summary>
        /// Index into the data's hide-model keyframes; each pass examines only this one keyframe.
        /// </summary>
        private int _currentHideModelKeyFrameIndex = 0;

        /// <summary>
        /// Keyframes not yet fired; each is removed as it fires, so a keyframe fires once per play.
        /// </summary>
        private LinkedList<GFXKeyFrame> _prepareGFXKeyFrames = new LinkedList<GFXKeyFrame>();
        private LinkedList<GFXKeyFrame> _currentGFXKeyFrames = new LinkedList<GFXKeyFrame>();
        private List<GFX> _GFXs = new List<GFX>();
        /// <summary>
        /// Scratch list, so finished effects are taken out of _GFXs after the loop over it rather
        /// than during it.
        /// </summary>
        private List<GFX> _removeGFXs = new List<GFX>();

        private LinkedList<SFXKeyFrame> _prepareSFXKeyFrames = new LinkedList<SFXKeyFrame>();
        private LinkedList<SFXKeyFrame> _currentSFXKeyFrames = new LinkedList<SFXKeyFrame>();
        /// <summary>
        /// Records that a sound was started, so Destroy knows to stop the model's sound.
        /// </summary>
        private bool _playSFX = false;

        private Counter _ShaderAnimationTimer = new Counter(0);
        /// <summary>
        /// One state per shader FX: 0 before its delay, 1 while interpolating, 2 once its end
        /// values are applied.
        /// </summary>
        private List<int> _ShaderAnimationSate = new List<int>();

        public GFXAction(GFXActionData data, Model model)
        {
            _data = data;
            _model = model;
            _effectiveTimer = new Counter(_data.EffectiveTime);
            _isPlaying = false;
            Speed = 1f;
            // Sorts the data's keyframes, clears state and applies the initial shader data once,
            // at construction.
            _Rebuild();
        }

        public void Destroy()
        {
            if(_playSFX)
            {
                // The sound is stopped before Stop, and _model is cleared only afterward, because
                // Stop may need the model to release a hide lock.
                _model.StopSFX();
                _playSFX = false;
            }
            Stop();
            _RemoveGFXShader();
            _model = null;
            _ResetKeyFrames();
            _RemoveAllGFX();
        }

        public string Name
        {
            get { return _data.Name; }
        }

        public string ActionName
        {
            get { return _data.ActionName; }
        }

        public bool NotInterruptable
        {
            get { return _data.NotInterruptable; }
        }

        public float ActionSpeed
        {
            get { return _data.ActionSpeed; }
        }

        public float EffectiveTime
        {
            get { return _data.EffectiveTime; }
        }

        public bool Loop
        {
            get { return _data.Loop; }
        }

        public float Speed
        {
            get;
            set;
        }

        public float RemainTime
        {
            get { return _effectiveTimer.Remain; }
        }

        public void Tick(float deltaTime)
        {
            if (IsPlaying())
            {
                // The timer runs at Speed times real time: with Speed 2 and EffectiveTime 3, the
                // action ends after 1.5 s of deltaTime.
                if (_effectiveTimer.Increase(Speed*deltaTime))
                {
                    // Stop resets Speed to 1 through _ResetKeyFrames, so the current speed is
                    // saved first to restart a loop at the same rate.
                    float speed = Speed;
                    Stop();
                    if (Loop)
                    {
                        // A zero-length pass lets effects that already count as disappeared be
                        // destroyed before the loop spawns new ones.
                        _TickGFX(0);
                        Play(speed);
                    }
                }

                // Skipped when the action has just ended without looping, so no keyframe fires
                // after Stop.
                if (IsPlaying())
                {
                    _ProcessKeyFrames();
                }
            }
            // Runs even when the action is not playing, so stopped effects can use up their
            // disappear time and be removed.
            _TickGFX(Speed * deltaTime);

            _TickShaderAnimation(Speed * deltaTime);
        }

        public void Pause()
        {
            if (IsPlaying())
            {
                for (int i = 0; i < _GFXs.Count; i++)
                {
                    _GFXs[i].Pause();
                }
            }
        }

        public void Resume()
        {
            if (IsPlaying())
            {
                for (int i = 0; i < _GFXs.Count; i++)
                {
                    _GFXs[i].Resume();
                }
            }
        }

        public void Play(float speed = 1f)
        {
            if (!IsPlaying())
            {
                // The hide state and index restart at zero; Stop has already released any lock
                // held by the previous play.
                _inHideState = false;
                _currentHideModelKeyFrameIndex = 0;
                _isPlaying = true;
                this.Speed = speed;
                _effectiveTimer.Reset();
                _prepareGFXKeyFrames.Clear();
                for (int i = 0; i < _data.GFXKeyFrames.Count; i++)
                {
                    _prepareGFXKeyFrames.AddLast(_data.GFXKeyFrames[i]);
                }

                _prepareSFXKeyFrames.Clear();
                for (int i = 0; i < _data.SFXKeyFrames.Count; i++)
                {
                    _prepareSFXKeyFrames.AddLast(_data.SFXKeyFrames[i]);
                }

                // Keyframes starting at time 0 fire inside Play itself, before the first Tick.
                _ProcessKeyFrames();
                _PlayShaderAnimation();
            }
        }

        public void Stop()
        {
            if (IsPlaying())
            {
                _isPlaying = false;
                _ResetKeyFrames();
                _StopAllGFX();
                if(_inHideState)
                {
                    _model.ReleaseLockVisible();
                }
            }
        }

        public bool IsPlaying()
        {
            return _isPlaying;
        }

        private void _ProcessKeyFrames()
        {
            float currentTime = _effectiveTimer.Current;

            _currentGFXKeyFrames.Clear();
            // Each queue is drained from the front and stops at the first keyframe not yet due, so
            // a due keyframe behind a later one would wait; this relies on the order _Rebuild
            // requests through SortKeyFrames.
            while (_prepareGFXKeyFrames.Count > 0)
            {
                GFXKeyFrame keyframe = _prepareGFXKeyFrames.First.Value;
                if (keyframe.StartTime > currentTime)
                {
                    break;
                }
                _prepareGFXKeyFrames.RemoveFirst();
                _currentGFXKeyFrames.AddLast(keyframe);
            }

            if (_currentGFXKeyFrames.Count > 0)
            {
                while (_currentGFXKeyFrames.Count > 0)
                {
                    _PlayGFX(_currentGFXKeyFrames.First.Value);
                    _currentGFXKeyFrames.RemoveFirst();
                }
            }

            _currentSFXKeyFrames.Clear();
            while (_prepareSFXKeyFrames.Count > 0)
            {
                SFXKeyFrame keyframe = _prepareSFXKeyFrames.First.Value;
                if (keyframe.StartTime > currentTime)
                {
                    break;
                }
                _prepareSFXKeyFrames.RemoveFirst();
                _currentSFXKeyFrames.AddLast(keyframe);
            }

            if (_currentSFXKeyFrames.Count > 0)
            {
                while (_currentSFXKeyFrames.Count > 0)
                {
                    _PlaySFX(_currentSFXKeyFrames.First.Value);
                    _currentSFXKeyFrames.RemoveFirst();
                }
            }


            if (_data.HideModelKeyFrames != null)
            {
                // One transition per pass. For example, a keyframe from 0.2 to 0.5 found at time
                // 0.6 with no lock takes two passes: the first hides the model, and the next sees
                // EndTime reached, releases the lock and moves to the next keyframe.
                if (_currentHideModelKeyFrameIndex < _data.HideModelKeyFrames.Count)
                {
                    HideModelKeyFrame keyframe = _data.HideModelKeyFrames[_currentHideModelKeyFrameIndex];
                    if (keyframe.StartTime <= currentTime && !_inHideState)
                    {
                        _model.LockVisible(false, _model.Visible);
                        _inHideState = true;
                    }
                    else if (keyframe.EndTime <= currentTime)
                    {
                        _model.ReleaseLockVisible();
                        _inHideState = false;
                        ++_currentHideModelKeyFrameIndex;
                    }
                }
            }
            
        }

        private void _PlayGFX(GFXKeyFrame keyFrame)
        {
            // When a settings instance exists and skill effects are off, this keyframe spawns
            // nothing; with no settings instance, effects still play.
            if(CALTAVIA.Bean<CALTAVIA.SettingsMan>.Instance!=null)
            {
                if(!CALTAVIA.Bean<CALTAVIA.SettingsMan>.Instance.SkillGfxOn)
                {
                    return;
                }
            }

            if(string.IsNullOrEmpty(keyFrame.GFXPath))
            {
                return;
            }
            GFX gfx = new GFX(_model, _model.Tag);
            gfx.SetLifeTime(keyFrame.EffectiveTime);
            gfx.SetDisapperTime(keyFrame.DisapperTime);
            if (_model != null)
            {
                // Attached effects take the keyframe's offset and rotation in the bone's local
                // space, so they follow the bone.
                if (!string.IsNullOrEmpty(keyFrame.GFXAttachBone) && _model.HasBone(keyFrame.GFXAttachBone))
                {

                    _model.AttachChildToBone(gfx, keyFrame.GFXAttachBone);
                    gfx.SetPosition(keyFrame.Position, Space.Self);
                    gfx.SetRotation(keyFrame.Rotation, Space.Self);
                    gfx.SetScale(keyFrame.Scale);
                }
                else
                {

                    // Unattached effects are placed once in world space: a model at (10,0,0) with
                    // identity rotation and offset (0,0,2) puts the effect at (10,0,2). No parent
                    // is set, so the effect does not follow later model motion.
                    Vector3 pos = (Vector3)_model.GetPosition() + _model.GetRotation() * keyFrame.Position;
                    gfx.SetPosition(pos);
                    Quaternion quat = _model.GetQuaternion() * keyFrame.Rotation;
                    gfx.SetRotation(quat, Space.World);
                    gfx.SetScale(keyFrame.Scale);
                }
            }
            else
            {
                gfx.SetPosition(keyFrame.Position);
                gfx.SetRotation(keyFrame.Rotation, Space.World);
                gfx.SetScale(keyFrame.Scale);
            }
            // The transform is set before Load and Play, so the effect is already placed when Play
            // activates it.
            gfx.Load(keyFrame.GFXPath, PrefabQuality.High);
            gfx.Play();
            // Kept in _GFXs so Tick advances it and destroys it once it has disappeared.
            _GFXs.Add(gfx);
        }

        private void _PlaySFX(SFXKeyFrame keyFrame)
        {
            if (_model != null && Silence == false)
            {
                _model.PlaySFX(keyFrame.EventName);
                _playSFX = true;
            }
        }

        private void _TickGFX(float deltaTime)
        {
            _removeGFXs.Clear();

            // Effects are destroyed in this loop but removed from _GFXs in a second loop, which
            // keeps the indices valid while iterating.
            for (int i = 0; i < _GFXs.Count; i++)
            {
                GFX gfx = _GFXs[i];
                gfx.Tick(deltaTime);
                if (gfx.IsDisapper())
                {
                    gfx.Destroy();
                    _removeGFXs.Add(gfx);   
                }
            }

            for (int i = 0; i < _removeGFXs.Count; i++)
            {
                _GFXs.Remove(_removeGFXs[i]);                
            }
        }

        private void _Rebuild()
        {
            _data.SortKeyFrames();
            _ResetKeyFrames();
            _RemoveAllGFX();
            _ResetShader();
        }

        private void _ResetKeyFrames()
        {
            // Forcing the effective timer past its limit leaves RemainTime reading as finished
            // until the next Play.
            _effectiveTimer.Exceed();
            Speed = 1f;
            _prepareGFXKeyFrames.Clear();
            _currentGFXKeyFrames.Clear();
            _prepareSFXKeyFrames.Clear();
            _currentSFXKeyFrames.Clear();
        }

        private void _StopAllGFX()
        {
            for (int i = 0; i < _GFXs.Count; i++)
            {
                // This only ends each effect's lifetime; effects stay in _GFXs until _TickGFX
                // finds their disappear time has passed.
                _GFXs[i].Stop();
            }
        }

        private void _RemoveAllGFX()
        {
            for (int i = 0; i < _GFXs.Count; i++)
            {
                _GFXs[i].Destroy();
            }
            _GFXs.Clear();
        }

        private void _ResetShader()
        {
            if(_data.ShaderData.isUseShaderFX)
            {
                // Initial shader values are applied only when both shader FX and the init flag are
                // enabled.
                if (_data.ShaderData.isInitShader)
                {
                    GFXShaderData.ShaderData iniData = _data.ShaderData.shaderInitData;
                    GFXShaderData.SetShaderData(iniData, _model);
                }
            }
            
        }

        private void _PlayShaderAnimation()
        {
            if (!_data.ShaderData.isUseShaderFX)
                return;
            if (_data.ShaderData.isShaderAnimation)
            {
                // The animation timer's limit is the longest TotalTime: FX totals of 1.0 and 2.5
                // give a limit of 2.5. Every FX state restarts at 0.
                float maxTime = float.MinValue;
                _ShaderAnimationSate.Clear();
                for(int i=0;i<_data.ShaderData.shaderFXs.Count;i++)
                {
                    GFXShaderData.ShaderFX shader = _data.ShaderData.shaderFXs[i];
                    if (shader.TotalTime > maxTime)
                    {
                        maxTime = shader.TotalTime;
                    }
                    _ShaderAnimationSate.Add(0);
                }
                _ShaderAnimationTimer.Redefine(maxTime);
            }
        }

        private void _TickShaderAnimation(float deltaTime)
        {
            if (!_data.ShaderData.isUseShaderFX)
                return;
            // Ticked whether or not the action is still playing, until the shader timer itself
            // runs out.
            if (_ShaderAnimationTimer.IsNotExceed()&&_data.ShaderData.isShaderAnimation)
            {
                _ShaderAnimationTimer.Increase(deltaTime);
                for (int i = 0; i < _data.ShaderData.shaderFXs.Count; i++)
                {
                    GFXShaderData.ShaderFX shader = _data.ShaderData.shaderFXs[i];
                    // States only move forward. A single tick that passes both an FX's delay and
                    // its TotalTime moves it from 0 to 2, and then no interpolated value is
                    // applied.
                    if (_ShaderAnimationTimer.Current > shader.delay && _ShaderAnimationSate[i] == 0)
                    {
                        GFXShaderData.SetShaderData(shader.start, _model);
                        _ShaderAnimationSate[i] = 1;
                    }
                    if(_ShaderAnimationTimer.Current > shader.TotalTime && _ShaderAnimationSate[i] == 1)
                    {
                        GFXShaderData.SetShaderData(shader.end, _model);
                        _ShaderAnimationSate[i] = 2;

                    }
                    if(_ShaderAnimationSate[i] == 1)
                    {
                        // While an FX is running, an interpolated value for the current time is
                        // applied on each tick, and its parameters are then handed back through
                        // RecycleShaderParam.
                        GFXShaderData.ShaderData tmpData = GFXShaderData.GetShaderDataBetweenStartAndEnd(shader, _ShaderAnimationTimer.Current);
                        if(tmpData!=null)
                        {
                            GFXShaderData.SetShaderData(tmpData, _model);
                            GFXShaderData.RecycleShaderParam();
                        }
                    }

                }
            }
        }

        private void _RemoveGFXShader()
        {
            if (!_data.ShaderData.isUseShaderFX)
                return;
            // Only when shader FX was in use are the model's material shaders reset, at Destroy.
            _model.ResetMaterialShader();
        }
    }
}
