/*
 * Converts every room invitation request with ToNewRoomInvite and adds it to the invite manager,
 * with no checks.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskRoomInvitationRequestNotify : BackgroundSingletonTask<BGTaskRoomInvitationRequestNotify>
    {
        private void OnRoomInvitationRequestNotify(RoomInvitationRequestNotify p)
        {
            Bean<InviteMan>.Instance.AddInvite(NetDataUtil.ToNewRoomInvite(p));
        }
    }
}
