/*
 * Posts an invitation through an InvitationPost request carrying the invite type, the inviter and
 * invitee ids, and a MarshalData payload, all fixed in the constructor. The reply handler converts
 * the reply's iType byte back to InviteType for the Result.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskCommonInvite : NetworkCommitTask
    {
        public readonly byte iType = 0;
        public readonly long inviter = 0;
        public readonly long invitee = 0;
        //公共区服邀请战场战争数据空间
        public readonly MarshalData inviteData;

        public TaskCommonInvite(InviteType inIType, long inInviter, long inInvitte, MarshalData inInviteData)
        {
            // InviteType is narrowed to a byte to fit the request's iType field. The reply handler
            // casts the returned byte back the other way.
            iType = (byte)inIType;
            inviter = inInviter;
            invitee = inInvitte;
            inviteData = inInviteData;
        }


        protected override void RemoteTaskBegin()
        {
            var req = new InvitationPost();
            req.iType = iType;
            req.inviter = inviter;
            req.invitee = invitee;
            req.inviteData = inviteData;
            Send(req, true);
        }

        void OnInvitationPost_Re(InvitationPost_Re p)
        {
            Result result = new Result();
            result.inviteType = (InviteType)p.iType;
            SetFinishAccept(result);
        }


        public class Result
        {
            public InviteType inviteType;
        }
    }
}
