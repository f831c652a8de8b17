/*
 * Plays a scripted death sequence from an array of keyframes. DeadEffect.Tick advances its own
 * unscaled clock. On reaching each keyframe's start time, it starts a TimeScaler ramp of game
 * speed and a DeadBlurEffect ramp of the camera's radial blur toward the next keyframe, and posts
 * that keyframe's audio. Play must be followed by Tick every frame. The last keyframe only marks
 * the end, where Stop restores time scale 1, turns the blur off and stops the effect's sounds.
 */
using UnityEngine;
using Unique;
using Unique.Audio;
using Metadata;
using CALTAVIA;
using CALTAVIA.Fight;
using CALTAVIA.Game;
 
namespace Client
{
	/// <summary>
	/// Tick does nothing once the timer has run out, so the blur stays at its last interpolated
	/// value until Play or Destroy is called again.
	/// </summary>
	public class DeadBlurEffect {
		private Unique.Counter timer = new Unique.Counter(0);
		private Vector2 fromCenter;
		private Vector2 toCenter;
		private float fromAmount;
		private float toAmount;
	
		/// <summary>
		/// The start values are applied at once, so the blur shows before the first Tick.
		/// </summary>
		public void Play(Vector2 from, Vector2 to,float famount,float tamount,float time) {
			this.fromCenter = from;
			this.toCenter = to;
			this.fromAmount = famount;
			this.toAmount = tamount;
			this.timer.Redefine(time);
			Singleton<FightCameraManager>.Instance.SetRadialBlur(true,(FFVector2)this.fromCenter, this.fromAmount);
		}

		public void Tick(float deltaTime) {
			if (timer.IsNotExceed()) {
				// The timer is advanced before its progress is read, so the first Tick already
				// moves past the start values; Mathf.Lerp clamps the progress to [0,1].
				timer.Increase(deltaTime);
				Vector2 center;
				center.x = Mathf.Lerp(this.fromCenter.x, toCenter.x, timer.CurrentNormalized);
				center.y = Mathf.Lerp(this.fromCenter.y, toCenter.y, timer.CurrentNormalized);
				float amount = Mathf.Lerp(fromAmount, toAmount, timer.CurrentNormalized);
				Singleton<FightCameraManager>.Instance.SetRadialBlur(true,(FFVector2)center, amount);
			} 
		}

		public void Destroy() {
			Singleton<FightCameraManager>.Instance.SetRadialBlur(false,FFVector2.zero, 0);
		}
	}

	public class DeadEffect
	{	
		/// <summary>
		/// This is the single shared instance. Its GameObject is the emitter for every keyframe
		/// sound, so Stop can silence them all together.
		/// </summary>
		public static readonly DeadEffect Instance = new DeadEffect();
		private GameObject _sfxGo;

		private DeadEffect() {
			_sfxGo = new GameObject("deadEffectSfx");
		}

		private Metadata.ConfFight.DeadEffectKeyFrame[] keyFrames; // 当前的动画曲线关键点数组
        public bool IsPlaying { get; set; }
		private TimeScaler timeEffect = new TimeScaler(); // 时间缩放控制器
		private int currentFrameIndex = 0;
		private float currentTime = 0;

		private DeadBlurEffect blurEffect = new DeadBlurEffect();

		/// <summary>
		/// A call made while playing is ignored, so a running sequence is never replaced. Stop
		/// resets the frame index to -1, which makes keyframe 0 the first one Tick switches to.
		/// frames must hold at least one keyframe, since Tick reads its last element; with null
		/// frames, Tick runs only the time scaler and playing lasts until Stop.
		/// </summary>
		public void Play(Metadata.ConfFight.DeadEffectKeyFrame[] frames) {
            if (IsPlaying){
				return;
			}
			Stop ();
			keyFrames = frames;
			IsPlaying = true;
		}

		public void Tick(float deltaTime) {
			if (!IsPlaying)
				return;

			// Dividing out Unity's current time scale measures keyframe times in real seconds even
			// while the effect slows the game; at scale 0.5, a 0.01 delta counts as 0.02.
			float realDeltaTime = deltaTime / Singleton<UnityTimeScaleSystem>.Instance.timeScale;
			timeEffect.Tick(realDeltaTime);
			currentTime += realDeltaTime;

			if (keyFrames == null)
				return;

			// The last keyframe's start time is the end of the sequence. Reaching it stops
			// everything, so that keyframe's audio and values are never applied.
			if(currentTime >= keyFrames[keyFrames.Length - 1].startTime) {
				Stop();
				LogMan.DebugLog("战斗结束,DeadEffect,死亡特效结束！！！");
			}else{
                blurEffect.Tick(realDeltaTime);
				// At most one keyframe is entered per Tick, and currentTime is snapped back to its
				// start time, dropping the overshoot.
				var nextIndex = currentFrameIndex + 1;
				// 如果需要切到下一个关键帧
				if (nextIndex < keyFrames.Length && currentTime >= keyFrames[nextIndex].startTime)
				{
					currentFrameIndex++;
					nextIndex = currentFrameIndex + 1;
					currentTime = keyFrames[currentFrameIndex].startTime;
					var currentKeyFrame = keyFrames[currentFrameIndex];
					if (nextIndex < keyFrames.Length) {
						var nextKeyframe = keyFrames[nextIndex];
						float scaleFrom = currentKeyFrame.slowMotionRate;
						float scaleTo = nextKeyframe.slowMotionRate;
						// For example, frames at 0, 1 and 2 s with rates 1, 0.2 and 1 hold 1 for
						// 0.7 s, ramp to 0.2 over 0.3 s, hold 0.2 for 0.7 s, ramp back to 1, then
						// stop at 2 s.
						float time = nextKeyframe.startTime - currentKeyFrame.startTime;
						// clean current slowmotion
						timeEffect.ScaleTime(scaleFrom, scaleFrom, 0);
						timeEffect.Tick(0);
						// set next slowmotion
						timeEffect.ScaleTime(scaleFrom, scaleTo, time);
						blurEffect.Play(new Vector2(currentKeyFrame.blurCenterX, currentKeyFrame.blurCenterY),new Vector2(nextKeyframe.blurCenterX,nextKeyframe.blurCenterY),currentKeyFrame.blurAmount,nextKeyframe.blurAmount,time);
					}
					if (currentKeyFrame != null && !string.IsNullOrEmpty(currentKeyFrame.audio))
					{
						AudioEngine.PostEvent(currentKeyFrame.audio, _sfxGo);
					}
				}
			}
		}

		public void Stop() {
			// Game speed returns to normal at once under a new serial. Clearing the keyframes,
			// index and clock lets a later Play start from keyframe 0.
			timeEffect.ScaleTime(1, 1, 0);
			timeEffect.Tick(0);
			keyFrames = null;
			currentFrameIndex = -1;
			currentTime = 0;
			blurEffect.Destroy();
			IsPlaying = false;
			AudioEngine.StopAll(_sfxGo);
		}
	} // class DeadEffect

	/// <summary>
	/// Each ScaleTime call runs two phases: a hold at the start scale, then a linear ramp to the
	/// end scale. After the ramp it stops working and leaves the end scale in force.
	/// </summary>
	public class TimeScaler
	{
		private Unique.Counter _timer = new Unique.Counter(float.PositiveInfinity);
		private float _scaleFrom; // frame开始时单位时间
		private float _scaleTo; // frame结束时单位时间
		private bool _working; // 是否处于缩放状态
		private float _stayTime; // 在TimeScale的状态保持时间

		public TimeScaler()
		{
			_scaleTo = 1;
			_working = false;
		}
		
		CALTAVIA.Fight.TimeScaleManager.Serial scaleSerial;

		public void Tick(float realDeltaTime)
		{
			if (_working)
			{
				_stayTime -= realDeltaTime;
				// The hold ends only once the remaining time is below a small negative tolerance,
				// so a zero-length hold still needs one Tick with a positive delta before the ramp
				// starts.
				if (_stayTime < -1e-06f)
				{
					if (!_timer.IsExceed())
					{
						// The scale is computed from the progress before the timer is advanced, so
						// each Tick applies the value for the start of its interval.
						float scale = _scaleFrom + (_scaleTo - _scaleFrom) * _timer.CurrentNormalized;
						Singleton<CALTAVIA.Fight.TimeScaleManager>.Instance.SetGameTimeScale(scaleSerial, scale);
						_timer.Increase(realDeltaTime);
					}
					else
					{
						// The end scale is applied exactly, and Tick does nothing more until the
						// next ScaleTime.
						_scaleFrom = _scaleTo;
						Singleton<CALTAVIA.Fight.TimeScaleManager>.Instance.SetGameTimeScale(scaleSerial, _scaleTo);
						_working = false;
					}
				}
			}
		}

		public void ScaleTime(float from, float to, float time)
		{
			_scaleFrom = Mathf.Clamp01(from);
			_scaleTo = Mathf.Clamp01(to);
			// The duration is split 70/30, so a time of 1 gives 0.7 s of hold and 0.3 s of ramp.
			// Both ends are clamped to [0,1] for the ramp, while the immediate set below uses the
			// unclamped from.
			_stayTime = time * 0.7f;
			_timer.Redefine(time * 0.3f);

			// Each call takes a fresh serial from TimeScaleManager, and every later scale change
			// of this run goes through it.
			scaleSerial = Singleton<CALTAVIA.Fight.TimeScaleManager>.Instance.NewGameScaleSerial();
			Singleton<CALTAVIA.Fight.TimeScaleManager>.Instance.SetGameTimeScale(scaleSerial, from);

			_working = true;
		}
	}
}
