/*
 * A condition tied to the stage's progress rate. It compares CurrentStageProgressRate times 100
 * with a target from descriptor.param. The result is read live and can change back, which
 * ResultMayChange reports.
 */
using Client;

namespace CALTAVIA.Fight
{
    class ProgressRateAchievement : SubAchievement
    {
        /// <summary>
        /// Target expressed on the same 0–100 scale as the rate times 100.
        /// </summary>
        float _targetRate = 0;

        public ProgressRateAchievement(StageSubAchievementDescriptor descriptor) : base(descriptor)
        {
            _targetRate = descriptor.param;
        }
        
        /// <summary>
        /// For example, a rate of 0.42 against a target of 40 gives 42 ≥ 40, so it is complete. If
        /// the rate drops, it reads incomplete again.
        /// </summary>
        public override bool IsCompleted
        {
            get { return StageManager.Instance.CurrentStageProgressRate * 100 >= _targetRate; }
        }

        public override bool ResultMayChange
        {
            get { return true; }
        }

        public override string ToString()
        {
            return string.Format("");
        }

        /// <summary>
        /// A target of 0 or below reports full progress. Otherwise, for example, 0.2 × 100 / 40
        /// gives 0.5.
        /// </summary>
        protected override float _GetProgress()
        {           
            if (_targetRate <= 0) return 1f;
            return StageManager.Instance.CurrentStageProgressRate * 100f / _targetRate;
        }

        /// <summary>
        /// Formats _targetRate divided by 100 with one decimal place.
        /// </summary>
        protected override string _GetProgressMessage()
        {          
            return string.Format("({0:F1}%)", _targetRate / 100f);
        }
    }
}
