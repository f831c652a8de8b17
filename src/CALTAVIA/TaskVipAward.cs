/*
 * Claims a VIP reward. The constructor stores the reward type and VIP level, RemoteTaskBegin sends
 * both unchanged in a VipAward request, and the reply's item_award becomes the Result's gAward.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using CALTAVIA;

namespace CALTAVIA{
    public class TaskVipAward : NetworkCommitTask
    {
        public int type = 0;                // 0等级礼包 1月卡 2周卡 3特权卡
        public int award_vip_level = 0;     // 领取等级礼包时填写

        public TaskVipAward(int vipType,int level)
        {
            type = vipType;
            award_vip_level = level;
        }

        protected override void RemoteTaskBegin()
        {
            VipAward param = new VipAward();
            param.type = type;
            param.award_vip_level = award_vip_level;
            Send(param, true, false);

        }
    
        private void OnVipAward_Re(VipAward_Re re)
        {
            var result = new Result();
            // Only the item award is taken from the reply.
            result.gAward = re.item_award;
            SetFinishAccept(result);
        }

        public class Result
        {
            public LANRAREL.Realm.GCostOrBonusResult gAward;
        }

    }
}
