/*
 * Requests charge info with an empty ShopChargeInfo request. It copies the reply's charge id, that
 * id's time and the charge point into the Result.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskShopChargeInfo : NetworkCommitTask
    {
        public class Result
        {
            public int charge_id;
            public long charge_id_time;
            public int charge_point;
        }

        public TaskShopChargeInfo()
        {
        }

        protected override void RemoteTaskBegin()
        {
            ShopChargeInfo shopType = new ShopChargeInfo();
            Send(shopType, true, false);
        }

        private void OnShopChargeInfo_Re(ShopChargeInfo_Re re)
        {
            Result res = new Result()
            {
                charge_id = re.charge_id,
                charge_id_time = re.charge_id_time,
                charge_point = re.charge_point
            };

            SetFinishAccept(res);
        }
    }
}
