/*
 * Merges one carrier update into the shared crystal-transport run data. An incoming carrier with a
 * known carrierID replaces that list entry but keeps the old entry's client-side state. An unknown
 * carrier is appended, and the list is then re-sorted by time. Carriers of the player's own
 * faction are also passed on to the crystal transport manager.
 */
using System;
using LANRAREL.Realm;
using CALTAVIA;

namespace CALTAVIA
{
    public class BGTaskCrystalTransportCarrierNotify : BackgroundSingletonTask<BGTaskCrystalTransportCarrierNotify>
    {
        private void OnFactionCrystalTransportCarrierNotify(FactionCrystalTransportCarrierNotify p)
        {
            // Null packets, null info and updates with status 1 are ignored entirely.
            if (p != null && p.info != null && p.info.status != 1)
            {
                DataCrystalTransportCarrier dataCrystalTransportCarrier = NetDataUtil.GFactionCrystalTransportCarrierToDataCrystalTransportCarrier(p.info);
                DataCrystalTransportRun temRun = Singleton<DataRun>.Instance.crystalTransportData;
                bool find = false;
                int length = temRun.carriers.Count;
                for (int i = 0; i < length; i++)
                {
                    if (temRun.carriers[i].carrierID == dataCrystalTransportCarrier.carrierID)
                    {
                        // Carries over the old entry's progress, display timing, selection, line,
                        // ownership, flag and departure-colour state, so that replacing the entry
                        // does not reset them.
                        dataCrystalTransportCarrier.progress = temRun.carriers[i].progress;
                        dataCrystalTransportCarrier.startShowBasePassTime = temRun.carriers[i].startShowBasePassTime;
                        dataCrystalTransportCarrier.startShowPassTime = temRun.carriers[i].startShowPassTime;

                        dataCrystalTransportCarrier.beingSelected = temRun.carriers[i].beingSelected;
                        dataCrystalTransportCarrier.hasSelected = temRun.carriers[i].hasSelected;
                        dataCrystalTransportCarrier.hasYLined = temRun.carriers[i].hasYLined;
                        dataCrystalTransportCarrier.lineY = temRun.carriers[i].lineY;
                        dataCrystalTransportCarrier.isSelf = temRun.carriers[i].isSelf;
                        dataCrystalTransportCarrier.flagId = temRun.carriers[i].flagId;
                        dataCrystalTransportCarrier.special_color_departure_time = temRun.carriers[i].special_color_departure_time;

                        // Replaced in place, so the entry keeps its current position in the list.
                        temRun.carriers[i] = dataCrystalTransportCarrier;
                        find = true;
                        break;
                    }
                }

                if (!find)
                {
                    temRun.carriers.Add(dataCrystalTransportCarrier);
                    // The list is sorted only when a carrier is inserted; replacements never
                    // re-sort it.
                    temRun.carriers.Sort(CrystalTransportTool.SortCarrierByTime);
                }

                // isMyFaction is read from the freshly converted carrier, not from the old entry.
                if (dataCrystalTransportCarrier.isMyFaction)
                {
                    Bean<CrystalTransportMan>.Instance.OnMyFactionCarrierNotify(dataCrystalTransportCarrier);
                }
            }
        }
    }
}
