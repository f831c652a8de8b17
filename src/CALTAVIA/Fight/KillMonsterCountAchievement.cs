/*
 * Counts kills of non-summoned enemy monsters up to the number in descriptor.param. Progress is
 * the kill fraction, and the message is shown as "(kills/total)".
 */
using Metadata;
using Client;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// AchievementDesription中的param表示需要杀掉多少只怪物
    /// </summary>
    public class KillMonsterCountAchievement : SubAchievement
    {
        /// <summary>
        /// Target count from descriptor.param.
        /// </summary>
        int _count;
        /// <summary>
        /// Kills so far, always clamped to at most _count.
        /// </summary>
        int _current;
        public KillMonsterCountAchievement(StageSubAchievementDescriptor descriptor) : base(descriptor)
        {
            _count = descriptor.param;
        }

        /// <summary>
        /// Starts from the manager's dead monster count, which is not filtered for camp or summons,
        /// and clamps it to the target.
        /// </summary>
        public override void SyncCurrent()
        {
            _current = Singleton<Unique.StageUnits.StageUnitManager>.Instance.GetDeadMonsterCount();
            if (_current > _count)
            {
                _current = _count;
            }
        }

        public override void Subscribe()
        {
            _SubscribeEvent(StageEventType.MonsterDead, _OnMonsterDead);
        }

        /// <summary>
        /// A death counts only when its camp is a target of the Enemy type relative to the Good
        /// camp and the monster is not summoned. Example: with a target of 10, an eleventh counted
        /// kill leaves _current at 10.
        /// </summary>
        void _OnMonsterDead(StageEvent e)
        {
            var ev = e as MonsterDeadEvent;
            if (ev != null)
            {
                if (EffectData.IsTarget(EffectTargetType.Enemy, EffectCampType.Good, ev.Info.Camp))
                {
                    if (!ev.Info.IsSummoned)
                    {
                        ++_current;
                        if (_current > _count)
                        {
                            _current = _count;
                        }
                    }
                }
            }
        }

        public override bool IsCompleted
        {
            get
            {
                return _current >= _count; 
            }
        }

        public override string ToString()
        {
            return string.Format("total={0}", _count);
        }

        /// <summary>
        /// For example, 3 kills out of 10 gives 0.3, and the message reads "(3/10)".
        /// </summary>
        protected override float _GetProgress()
        {
            return (float)_current / (float)_count;
        }

        protected override string _GetProgressMessage()
        {
            return string.Format("({0}/{1})", _current, _count);
        }
    }
}
