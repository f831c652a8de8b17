/*
 * A condition that completes when the fight countdown reaches zero. Tick polls FightCoreMan's
 * countdown each frame and latches the flag once the value is at or below 0. SyncCurrent clears
 * the flag.
 */
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 关卡时间到
    /// </summary>
    class TimeOutAchievement: TickableClientSubAchievement
    {
        bool _timeout = false;

        public TimeOutAchievement(StageSubAchievementDescriptor descriptor)
            : base(descriptor)
        {

        }

        public override void SyncCurrent()
        {
            _timeout = false;
        }

        /// <summary>
        /// Once set, the flag stays true even if the countdown later reads above zero, until the
        /// next SyncCurrent.
        /// </summary>
        public override void Tick(float deltaTime)
        {
            if (Singleton<FightCoreMan>.Instance.GetCountdown() <= 0)
            {
                _timeout = true;
            }
        }

        public override bool IsCompleted
        {
            get { return _timeout; }
        }

        public override string ToString()
        {
            return string.Format("type={0}, completed={1}", GetType().Name, IsCompleted);
        }

    }

}
