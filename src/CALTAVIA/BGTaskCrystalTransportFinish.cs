/*
 * When a transport finishes, this clears the shared crystal-transport run data and then reports
 * the arrival to the crystal transport manager, passing the finished carrier as a string.
 */
using LANRAREL.Realm;
using CALTAVIA;

namespace CALTAVIA
{
    public class BGTaskCrystalTransportFinish : BackgroundSingletonTask<BGTaskCrystalTransportFinish>
    {
        private void OnFactionCrystalTransportFinish(FactionCrystalTransportFinish p)
        {
            // The data is cleared before Arrive runs, so anything Arrive reads from the run data
            // is already empty.
            Singleton<DataRun>.Instance.crystalTransportData.ClearCrystalTransportData();
            Bean<CrystalTransportMan>.Instance.Arrive(NetDataUtil.GFactionCrystalTransportCarrierToString(p.info));
        }
        
        private int GetMaxCrystalColorFromRe(FactionCrystalTransportFinish p)
        {
            if(p == null || p.info == null || p.info.team == null) return -1;
            var maxCrystalColor = 0;
            var length = p.info.team.members.Count;
            for (var i = 0; i < length; i++)
            {
                if (p.info.team.members[i] != null && p.info.team.members[i].cargo_color > maxCrystalColor)
                {
                    maxCrystalColor = p.info.team.members[i].cargo_color;
                }
            }

            return maxCrystalColor;
        }
    }
}
