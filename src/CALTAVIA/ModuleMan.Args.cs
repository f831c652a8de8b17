/*
 * Event data for a module unlock reward, holding its ordinal and bonus result, plus a parameter
 * set pairing current and probe role levels with current and probe dungeon ids.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class ModuleUnlockRewardAcquisitionEventArgs : System.EventArgs
    {
        public int Ordinal
        {
            get;
            set;
        }

        public GCostOrBonusResult Bonus
        {
            get;
            set;
        }
    }

    public class ModuleUnlockProbeParams
    {
        public int CurrentRoleLevel
        {
            get;
            set;
        }

        public int ProbeRoleLevel
        {
            get;
            set;
        }

        public int CurrentDungeonId
        {
            get;
            set;
        }

        public int ProbeDungeonId
        {
            get;
            set;
        }
    }
}
