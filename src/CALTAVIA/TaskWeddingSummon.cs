/*
 * Sends a WeddingSummon request carrying a serialized CONSCRIPT-channel chat item, built the same
 * way as in TaskWeddingExpandRoom. It completes with an empty Result when the reply arrives, so
 * success carries no data beyond completion itself.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using CALTAVIA;

namespace CALTAVIA
{
    public class TaskWeddingSummon : NetworkCommitTask
    {

        public TaskWeddingSummon()
        {
        }

        protected override void RemoteTaskBegin()
        {
            WeddingSummon param = new WeddingSummon();
            BaseChatItemData item = BaseChatItemData.Create(ChatChannel.CONSCRIPT, "", BaseChatItemData.ChatContentType.Common0, null);
            param.data = NetDataUtil.ToOctetsData(item);
            Send(param, true, false);
        }

        private void OnWeddingSummon_Re(WeddingSummon_Re p)
        {
            var result = new Result();
            SetFinishAccept(result);
        }

        public class Result
        {
        }
    }
}
