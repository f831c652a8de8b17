/*
 * Publishes or cancels a faction recruitment call through a FactionRecruitPublish request. The
 * two-argument constructor takes a snapshot of the current role's id, name, VIP level (with
 * settings) and image data, and it sets what to FactionConveneCancel.RECRUIT. The three-argument
 * constructor chains to it and then overrides what. RemoteTaskBegin copies these snapshots into
 * the request, and the reply handler returns the task's own message and channel, not reply data.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// 国战招募
    /// </summary>
    public class TaskFactionConvene : NetworkCommitTask
    {
        public readonly string msg = null;
        public readonly ChatChannel channel = ChatChannel.TOTAL;
        public readonly long roleID;
        public readonly string roleName;
        public readonly int vipLevel;
        public readonly int what;
        //1召集,2取消召集
        //发送的玩家数据用于展示合服之后战场选人头像
        public readonly Octets roleImageData;

        public TaskFactionConvene(ChatChannel inChannel, string inMsg)
        {
            what = FactionConveneCancel.RECRUIT;
            msg = inMsg;
            channel = inChannel;

            roleID = Bean<RoleMan>.Instance.GetRole().id;
            roleName = Bean<RoleMan>.Instance.GetRole().name;
            vipLevel = Bean<VIPMan>.Instance.GetVIPLevelWithSetting();
            roleImageData = Bean<RoleMan>.Instance.GetRoleImageData();
        }
        /// <summary>
        /// The chained constructor runs first, so the role snapshot is still taken and inWhat then
        /// replaces the RECRUIT default.
        /// </summary>
        public TaskFactionConvene(ChatChannel inChannel, string inMsg, int inWhat):this(inChannel,inMsg)
        {
            what = inWhat;
        }

        protected override void RemoteTaskBegin()
        {
            var req = new FactionRecruitPublish();
            req.src_roleid = roleID;
            req.src_rolename = roleName;
            req.vip_level = vipLevel;
            req.chat_channel = (int)channel;
            req.msg = msg;
            req.what = what;
            req.data = roleImageData;
            Send(req, true);
        }

        void OnFactionRecruitPublish_Re(FactionRecruitPublish_Re p)
        {
            Result result = new Result();
            result.msg = msg;
            result.channel = channel;
            SetFinishAccept(result);
        }


        public class Result
        {
            public string msg;
            public ChatChannel channel;
        }
    }
}
