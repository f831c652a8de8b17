/*
 * Publishes a convene message through a RoomOperate request whose operate code is
 * RoomOperateType.Convene. The constructor captures the channel, message, argument list and the
 * current role image data from RoleMan, so the image is fixed when the task is built, not when it
 * is sent. On the RoomOperate_Re reply the handler ignores the reply's fields and returns the
 * task's own message and channel in a Result.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskCommonConvene : NetworkCommitTask
    {
        public readonly string msg = null;
        public readonly System.Collections.Generic.List<string> args;
        public readonly ChatChannel channel = ChatChannel.TOTAL;
        public readonly Octets roleImageData;


        public TaskCommonConvene(ChatChannel inChannel, string inMsg, System.Collections.Generic.List<string> args)
        {
            msg = inMsg;
            this.args = args;
            channel = inChannel;

            roleImageData = Bean<RoleMan>.Instance.GetRoleImageData();
        }


        protected override void RemoteTaskBegin()
        {
            var req = new RoomOperate();
            req.operate = (int)RoomOperateType.Convene;
            req.parameter1 = (int)channel;
            req.msg = msg;
            req.msgs = args;
            req.extra = roleImageData;
            Send(req, true);
        }

        void OnRoomOperate_Re(RoomOperate_Re p)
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
