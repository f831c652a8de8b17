/*
 * Turns a kick from a transport team into an Expel room notification, so the room manager handles
 * it like any room expulsion.
 */
using LANRAREL.Realm;
using CALTAVIA;

namespace CALTAVIA
{
    public class BGTaskCrystalTransportTeamBeKick : BackgroundSingletonTask<BGTaskCrystalTransportTeamBeKick>
    {
        private void OnFactionCrystalTransportTeamBeKick(FactionCrystalTransportTeamBeKick p)
        {
            if (Bean<RoomMan>.Instance.IsWorking())
            {
                DataRoomNotify data = new DataRoomNotify();
                data.operate = RoomNotifyType.Expel;
                // parameter1 is the player's own role id and parameter2 is the team id; playerId1
                // is built from that same role id.
                data.parameter1 = Bean<UserMan>.Instance.GetRoleId();
                data.parameter2 = p.teamid;
                data.playerId1 = new PlayerId(data.parameter1);
                Bean<RoomMan>.Instance.OnRoomNotify(data);
            }
        }
    }
}
