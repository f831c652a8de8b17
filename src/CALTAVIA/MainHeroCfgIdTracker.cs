/*
 * Compares the main hero's cfgId between StartTracker and StopTracker. Both fields start at 0 and
 * nothing snapshots on construction, so both calls are needed.
 */
namespace CALTAVIA
{    
    public class MainHeroCfgIdTracker
    {
        private int oldHeroID;
        private int newHeroID;

        public bool HasChanged()
        {
            return !(newHeroID == oldHeroID);
        }

        public void StartTracker()
        {
            oldHeroID = Singleton<DataRun>.Instance.heroes.MainHero.cfgId;
        }

        public void StopTracker()
        {
            newHeroID = Singleton<DataRun>.Instance.heroes.MainHero.cfgId;
        }
    }
}
