/*
 * A condition that completes once more than descriptor.param seconds of stage time have passed
 * since a start point. The start point is set in SyncCurrent and reset on the FightRealStart
 * event. Progress counts down as the remaining fraction, and the message shows the whole seconds
 * remaining.
 */
using Client;
using Metadata;

namespace CALTAVIA.Fight
{
	/// <summary>
	/// AchievementDesription参数为需要超过的时间
	/// </summary>
    public class TimeExceedAchievement : SubAchievement
	{
        /// <summary>
        /// Stage time at the last sync. Time is measured from this point, not from 0.
        /// </summary>
        float _startTime;
        float _totalTime;

        public TimeExceedAchievement(StageSubAchievementDescriptor descriptor) : base(descriptor)
		{
			_totalTime = descriptor.param;
		}

        public override void SyncCurrent()
        {
            _startTime = StageManager.Instance.time;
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
        /// A strict comparison: with a start of 5 and a total of 60, this is still false at exactly
        /// 65. Because ResultMayChange is not overridden, it reports false.
        /// </summary>
        public override bool IsCompleted
		{
            get { return StageManager.Instance.time > _startTime + _totalTime; }
		}

		public override string ToString()
		{
			return string.Format("type={0}, completed={1}, currentTime={2}, totalTime={3}", 
                GetType().Name,
                StageManager.Instance.time > _totalTime,
                StageManager.Instance.time,
                _totalTime);
		}

        public float TargetTime
        {
            get { return _startTime + _totalTime; }
        }

        /// <summary>
        /// Remaining fraction: at time 35, with a start of 5 and a total of 60, the result is (60 −
        /// 30) / 60 = 0.5. Past the target it goes negative.
        /// </summary>
        protected override float _GetProgress()
        {           
            return (_totalTime - (StageManager.Instance.time-_startTime) )/ _totalTime;
        }

        protected override string _GetProgressMessage()
        {          
            // The int cast truncates toward zero, so 29.7 seconds remaining displays as 29.
            return string.Format("({0}{1})",(int)(_totalTime - (StageManager.Instance.time - _startTime)), Locale.L("ui.common.seconds"));
        }
	}
}
