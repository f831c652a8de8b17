/*
 * Hands room notifications to the room manager, only while it reports itself working, after
 * converting the packet fields into its own notify type.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskCommonRoomNotify : BackgroundSingletonTask<BGTaskCommonRoomNotify>
    {
        private void OnRoomNotify(RoomNotify p)
        {
            if (Bean<RoomMan>.Instance.IsWorking())
            {
                // The teamdungeonconst flag can switch this per-packet log off.
                if(!Config.teamdungeonconst.hide_room_notify_log)
                    LogMan.Log(p.ToString());
                Bean<RoomMan>.Instance.OnRoomNotify(NetDataUtil.ToRoomNotify(p.notifyType, p.parameter1, p.parameter2, p.parameter1ServerId, p.roleInfo, p.members));
            }
        }
    }
}
