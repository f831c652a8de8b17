/*
 * A condition that holds while stage time stays within descriptor.param seconds of a start point.
 * The start point is set in SyncCurrent and reset on FightRealStart. Because it turns false once
 * time passes the limit, ResultMayChange is true. Progress is the elapsed fraction, and the
 * message shows the elapsed seconds rounded up.
 */
using Client;
using Metadata;

namespace CALTAVIA.Fight
{
	/// <summary>
	/// AchievementDesription参数小于某个关卡的时间
	/// </summary>
    public class TimeLessAchievement : SubAchievement
	{
		float _totalTime;
        /// <summary>
        /// Stage time at the last sync, which is the start of the allowed window.
        /// </summary>
        float _currentTime;

        public TimeLessAchievement(StageSubAchievementDescriptor descriptor) : base(descriptor)
		{
			_totalTime = descriptor.param;
		}

        public override void SyncCurrent()
        {
            _currentTime = StageManager.Instance.time;
        }

        public override void Subscribe()
        {
            _SubscribeEvent(StageEventType.FightRealStart, _OnFightRealStart);
        }

        void _OnFightRealStart(StageEvent e)
        {
            SyncCurrent();
        }

        /// <summary>
        /// Inclusive limit: with a start of 5 and a total of 60, it is still true at exactly 65.
        /// </summary>
        public override bool IsCompleted
		{
			get { return StageManager.Instance.time <= _totalTime+_currentTime; }
		}

        public override bool ResultMayChange
        {
            get { return true; }
        }

		public override string ToString()
		{
			return string.Format("type={0}, completed={1}, currentTime={2}, totalTime={3}",
                GetType().Name, StageManager.Instance.time > _totalTime + _currentTime, StageManager.Instance.time, _totalTime + _currentTime);
		}

        public float TargetTime
        {
            get { return _totalTime + _currentTime; }
        }

        /// <summary>
        /// Elapsed fraction: at time 35, with a start of 5 and a total of 60, the result is 30 / 60
        /// = 0.5. It exceeds 1 once the limit has passed.
        /// </summary>
        protected override float _GetProgress()
        {           
            return (StageManager.Instance.time-_currentTime) /_totalTime;
        }

        protected override string _GetProgressMessage()
        {          
            // Elapsed seconds are rounded up, so 29.2 displays as 30.
            return string.Format("({0}{1})", FFMathf.CeilToInt(StageManager.Instance.time - _currentTime), Locale.L("ui.common.seconds"));
        }
	}
}
