/*
 * Sends a private chat message built from a PrivateChatItemData. Sender and receiver ids and
 * names, the text and the url go into named fields. The chat length seconds, send time, gender,
 * bubble style and text color are packed in order into the data octets. On reply, the item's
 * receivedTime is set to the current TimeMan time and the task finishes with a null result.
 */
using CALTAVIA;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskPrivateChat : NetworkCommitTask
    {
        public PrivateChatItemData chatData;
        public TaskPrivateChat(PrivateChatItemData data)
        {
            chatData = data;
        }

        protected override void RemoteTaskBegin()
        {
            LANRAREL.Realm.PrivateChat p = new LANRAREL.Realm.PrivateChat();
            PlayerId pid = chatData.playerId;
            PlayerId dstid = chatData.dstPlayerId;

            p.src_roleid = pid.roleId;
            p.src_serverid = pid.serverId;
            p.src_rolename = chatData.rolename;

            p.dst_roleid = dstid.roleId;
            p.dst_serverid = dstid.serverId;
            p.dst_rolename = chatData.dstRolename;

            p.msg = chatData.msg;
            p.url = chatData.url;

            // Whoever reads these octets must unpack the fields in exactly this order and with
            // these types: int, long, int, int, string.
            OctetsStream os = new OctetsStream(p.data);
            os.marshal(chatData.chatLengthSeconds);     //  0  int
            os.marshal(chatData.ChatDataSentTime);      //  1  long
            os.marshal((int)chatData.ChatGender);       //  2  int
            os.marshal(chatData.BubbleStyleId);		    //  3  int
            os.marshal(chatData.ChatTextColor);         //  4  string

            p.data = os;

            Send(p, true, false);
        }

        void OnPrivateChat_Re(LANRAREL.Realm.PrivateChat_Re p)
        {
            chatData.receivedTime = Bean<TimeMan>.Instance.Now;
            SetFinishAccept(null);
        }
    }
}
