/*
 * Asks the server to expand a wedding room's capacity for the given wedding configuration id. It
 * completes with the cost or bonus result from the reply.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using CALTAVIA;

namespace CALTAVIA
{
    public class TaskWeddingExpandRoom : NetworkCommitTask
    {
        readonly int weddingCfgId;

        public TaskWeddingExpandRoom(int weddingCfgId)
        {
            this.weddingCfgId = weddingCfgId;
        }
    
        protected override void RemoteTaskBegin()
        {
            WeddingHolderExpandCapacity param = new WeddingHolderExpandCapacity();
            param.weddingConfId = weddingCfgId;
            // Every expansion request also carries a chat item built for the CONSCRIPT channel,
            // with empty text, content type Common0 and null as the last argument.
            // NetDataUtil.ToOctetsData serializes it into param.data.
            BaseChatItemData item = BaseChatItemData.Create(
                ChatChannel.CONSCRIPT, 
                "",
                BaseChatItemData.ChatContentType.Common0,
                null);
            param.data = NetDataUtil.ToOctetsData(item);

            Send(param, true, false);

        }
    
        private void OnWeddingHolderExpandCapacity_Re(WeddingHolderExpandCapacity_Re p)
        {
            var result = new Result();
            result.award = p.result;

            SetFinishAccept(result);
        }

        public class Result
        {
            public LANRAREL.Realm.GCostOrBonusResult award;
        }
    }
}
