/*
 * Snapshots the role's level, exp, ExpMax, spirit and stamina when created, and again on StopTrack
 * or Dispose. It exposes both readings as old and new property pairs. Wrapping a level-changing
 * action in a using block yields the before and after values at the closing brace.
 */
namespace CALTAVIA
{
    public class LevelUpTracker : System.IDisposable
    {
        private int oldLevel;
        private long oldExp;
        private long oldLvlUpExp;

        /// <summary>
        /// These are zero until StopTrack runs, so the New properties and HasChanged mean something
        /// only after it.
        /// </summary>
        private int newLevel;
        private long newExp;
        private long newLvlUpExp;

        private int oldSpirit;
        private int newSpirit;
        private int oldStamina;
        private int newStamina;

        public LevelUpTracker()
        {
            this.StartTrack();
        }

        public int OldLevel
        {
            get { return oldLevel; }
        }

        public int NewLevel
        {
            get { return newLevel; }
        }

        public int OldSpirit
        {
            get
            {
                return oldSpirit;
            }
        }

        public int NewSpirit
        {
            get
            {
                return newSpirit;
            }
        }

        public int OldStamina
        {
            get
            {
                return oldStamina;
            }
        }

        public int NewStamina
        {
            get
            {
                return newStamina;
            }
        }

        /// <summary>
        /// Only a level rise counts: exp, spirit or stamina changes without one leave this false.
        /// </summary>
        public bool HasChanged
        {
            get { return this.newLevel > this.oldLevel; }
        }

        public long OldExp
        {
            get { return oldExp; }
        }
        public long NewExp
        {
            get { return newExp; }
        }

        public long OldLevelUpExp
        {
            get { return oldLvlUpExp; }
        }

        public long NewLevelUpExp
        {
            get { return newLvlUpExp; }
        }

        /// <summary>
        /// Can be called again to restart. The new fields keep the previous closing values until
        /// the next StopTrack.
        /// </summary>
        public void StartTrack()
        {
            var r = Singleton<DataRun>.Instance.role;
            this.oldLevel = r.level;
            this.oldExp = r.exp;
            this.oldLvlUpExp = r.ExpMax;
            this.oldSpirit = r.spirit;
            this.oldStamina = r.stamina;
        }

        public void StopTrack()
        {
            var r = Singleton<DataRun>.Instance.role;
            this.newLevel = r.level;
            this.newExp = r.exp;
            this.newLvlUpExp = r.ExpMax;
            this.newSpirit = r.spirit;
            this.newStamina = r.stamina;
        }

        public void Dispose()
        {
            this.StopTrack();
        }
    }

}
