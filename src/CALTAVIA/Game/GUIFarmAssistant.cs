/*
 * Takes any of the five farm states without any visible effect and throws
 * ArgumentOutOfRangeException for any other value, for example an integer cast to FarmState.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFarmAssistant : GUIView
    {
        public void SetState(DataFarmRun.FarmState state)
        {
            switch (state)
            {
                case DataFarmRun.FarmState.FS_LOCKED:
                    break;
                case DataFarmRun.FarmState.FS_UNCONQUER:
                    break;
                case DataFarmRun.FarmState.FS_READY:
                    break;
                case DataFarmRun.FarmState.FS_FARMING:
                    break;
                case DataFarmRun.FarmState.FS_HARVEST:
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException("state", state, null);
            }
        }
    }
}
