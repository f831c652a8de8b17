/*
 * Tracks whether the current stage was completed at or above a required grade, which is read from
 * the descriptor's param. The grade is refreshed only when a StageCompletedChanged event arrives
 * after Subscribe, since SyncCurrent does nothing; until then it stays at LevelGrade.Faild.
 * Progress and its message compare the enum's integer values, so a current value of 2 against a
 * required 3 gives 0.67 and "(2/3)".
 */
namespace CALTAVIA.Fight
{
    public class CompleteStageGradeAchievement : SubAchievement
    {
        private readonly LevelGrade _grade;
        
        private LevelGrade _currentGrade = LevelGrade.Faild;
        
        public CompleteStageGradeAchievement( StageSubAchievementDescriptor descriptor ) : base( descriptor )
        {
            _grade = (LevelGrade)descriptor.param;
        }

        public override void SyncCurrent()
        {
            return;
        }

        public override void Subscribe()
        {
            _SubscribeEvent( Metadata.StageEventType.StageCompletedChanged, _OnHandler );
        }

        private void _OnHandler( Client.StageEvent args )
        {
            _currentGrade = StageManager.Instance.CurrentStageData.Grade;
        }

        public override bool IsCompleted
        {
            get
            {
                // This relies on the declared order of LevelGrade values, so any grade declared at
                // or after the required one counts as completed.
                return _currentGrade >= _grade;
            }
        }

        public override string ToString()
        {
            return string.Format("type={0}, completed={1}, currentGrade={2}, star={3}"
                                 , GetType().Name
                                 , IsCompleted
                                 , _currentGrade
                                 , _grade);
        }

        protected override float _GetProgress()
        {
            var cur = (float)_currentGrade;
            var req = (float)_grade;
            return cur / req;
        }

        protected override string _GetProgressMessage()
        {
            return string.Format("({0}/{1})", (int)_currentGrade, (int)_grade);
        }
    }
}
