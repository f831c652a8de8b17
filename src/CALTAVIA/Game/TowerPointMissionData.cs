/*
 * Holds one high-point reward entry's index, finished flag and config row; it starts unfinished
 * with null config until SetData sets all three.
 */
namespace CALTAVIA.Game
{
    public class TowerPointMissionData
    {
        public int index;
        public bool hasFinished;
        public ConfTowerHighPointReward confData;
        
        public TowerPointMissionData()
        {
            hasFinished = false;
            confData = null;
        }
        public void SetData(bool finishState, ConfTowerHighPointReward inConf, int i)
        {
            hasFinished = finishState;
            confData = inConf;
            index = i;
        }

    }
}
