/*
 * Sends a room invitation from inviter to an invitee on a given server, carrying room data. Once
 * the server replies, the handler records the invitee as a PlayerId of uuid and server id in
 * RoomMan's invited-friend list. It then finishes with an empty Result.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// 房间邀请
    /// </summary>
    public class TaskRoomInvite : NetworkCommitTask
    {
        public readonly GInvitationPostRoomData inviteData;
        public readonly long inviter = 0;
        public readonly long invitee = 0;
        public readonly int inviteeServerId = 0;

        public TaskRoomInvite(long inInviter, long inInvitte, int inInviteeServerId, GInvitationPostRoomData inInviteData)
        {
            inviter = inInviter;
            invitee = inInvitte;
            inviteeServerId = inInviteeServerId;
            inviteData = inInviteData;
        }


        protected override void RemoteTaskBegin()
        {
            var req = new RoomInvitationPost();
            req.inviter = inviter;
            req.invitee = invitee;
            req.inviteeServerId = inviteeServerId;
            req.inviteData = inviteData;
            Send(req, true);
        }

        void OnRoomInvitationPost_Re(RoomInvitationPost_Re p)
        {
            // Recording happens only here in the reply handler, so an invite that never gets a
            // reply is not marked as invited.
            Bean<RoomMan>.Instance.AddInvitedFriendUuid(new PlayerId(invitee, inviteeServerId));

            Result result = new Result();
            SetFinishAccept(result);
        }


        public class Result
        {
        }
    }
}
