/*
 * Sends a chat message to a public channel and reports whether the server accepted it and what it
 * cost. The sender ids, channel, text, url, content type, message args, VIP level and the octets
 * from NetDataUtil.ToOctetsData are copied from the chat item at send time. The reply stamps the
 * item's receivedTime and passes isSuccess and publicChatCost back in the Result.
 */
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskPublicChat : NetworkCommitTask
    {
        public class Result
        {
            public bool success;
            public GCostOrBonusResult chatCostChange;
        }

        private BaseChatItemData chatData;

        public BaseChatItemData Datas
        {
            get { return chatData; }
        }

        public TaskPublicChat(BaseChatItemData data)
        {
            chatData = data;
        }

        protected override void RemoteTaskBegin()
        {
            LANRAREL.Realm.PublicChat p = new LANRAREL.Realm.PublicChat();
            PlayerId pid = chatData.playerId;

            p.src_roleid = pid.roleId;
            p.src_serverid = pid.serverId;
            p.src_rolename = chatData.rolename;
            // The channel and content type enums are sent as their int values, so both sides must
            // keep the same numbering.
            p.chat_channel = (int)chatData.chatChannel;
            p.msg = chatData.msg;
            p.url = chatData.url;
            p.msg_type = (int)chatData.contentType;
            p.msg_args = chatData.msgArgs;
            p.data = NetDataUtil.ToOctetsData(chatData);
            p.vip_level = chatData.vipLevel;
            Send(p, true, false);
        }

        void OnPublicChat_Re(LANRAREL.Realm.PublicChat_Re p)
        {
            chatData.receivedTime = Bean<TimeMan>.Instance.Now;
            Result res = new Result();
            res.success = p.isSuccess;
            res.chatCostChange = p.publicChatCost;

            SetFinishAccept(res);
        }
    }
}
