/*
 * While the room manager is working, this converts the transport team's members and owner id into
 * room items and passes them to the room manager.
 */
using LANRAREL.Realm;
using CALTAVIA;

namespace CALTAVIA
{
    public class BGTaskCrystalTransportRoomNotify : BackgroundSingletonTask<BGTaskCrystalTransportRoomNotify>
    {
        private void OnFactionCrystalTransportTeamNotify(FactionCrystalTransportTeamNotify p)
        {
            if (Bean<RoomMan>.Instance.IsWorking())
            {
                Bean<RoomMan>.Instance.OnRoomNotify(NetDataUtil.RoomMembersToRoomItems(p.info.members, p.info.owner_id));
            }
        }
    }
}
