/*
 * When a transport starts, this records the player's own carrier id, adds that carrier to the
 * list, leaves the room and clears the room data. It then stores the sail count sent with the
 * packet.
 */
using LANRAREL.Realm;
using CALTAVIA;

namespace CALTAVIA
{
    public class BGTaskCrystalTransportStart : BackgroundSingletonTask<BGTaskCrystalTransportStart>
    {
        private void OnFactionCrystalTransportStart(FactionCrystalTransportStart p)
        {
            var transportCarrier = NetDataUtil.GFactionCrystalTransportCarrierToDataCrystalTransportCarrier(p.info);
            Singleton<DataRun>.Instance.crystalTransportData.selfCarrierID = transportCarrier.carrierID;
            DataCrystalTransportRun temRun = Singleton<DataRun>.Instance.crystalTransportData;
            // Appended as received; no sort or carrierID check is done here.
            temRun.carriers.Add(transportCarrier);

            // 告诉房间管理，自己已经离开
            Bean<RoomMan>.Instance.RoomLeave();

            // Room data is cleared only after RoomLeave has been called.
            Singleton<DataRun>.Instance.roomData.ClearRoomData();
            Singleton<DataRun>.Instance.crystalTransportData.crystalTransportSetoutCount = p.faction_transport_sail_count;
        }
    }
}
