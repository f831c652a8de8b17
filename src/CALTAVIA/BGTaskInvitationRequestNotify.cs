/*
 * Converts incoming invitation requests according to their type and adds them to the invite
 * manager.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskInvitationRequestNotify : BackgroundSingletonTask<BGTaskInvitationRequestNotify>
    {
        private void OnInvitationRequestNotify(InvitationRequestNotify p)
        {
                // Room and transport invitations share the room-invite conversion, faction
                // invitations use their own, and any other type is dropped.
                switch ((InviteType)p.iType)
                {
                    case InviteType.Room:
                    case InviteType.Transport://添加航线邀请
                        Bean<InviteMan>.Instance.AddInvite(NetDataUtil.ToRoomInvite(p));
                        break;
                    case InviteType.Faction:
                        Bean<InviteMan>.Instance.AddInvite(NetDataUtil.ToFactionInvite(p));
                        break;
                    default:
                        break;
                }
        }
    }
}
