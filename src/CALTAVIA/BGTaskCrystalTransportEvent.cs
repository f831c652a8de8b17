/*
 * Turns each transport event packet into a string and hands it to the crystal transport manager.
 */
using LANRAREL.Realm;
using CALTAVIA;

namespace CALTAVIA
{
    public class BGTaskCrystalTransportEvent : BackgroundSingletonTask<BGTaskCrystalTransportEvent>
    {
        private void OnFactionCrystalTransportEventNotify(FactionCrystalTransportEventNotify p)
        {
            Bean<CrystalTransportMan>.Instance.AddCrystalTransportEvent(NetDataUtil.GFactionCrystalTransportEventToString(p.info));
        }
    }
}
