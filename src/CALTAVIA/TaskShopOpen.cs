/*
 * Opens a shop of the given type and returns the server's GShop. This request is sent with false
 * as the first Send flag, while the other tasks here pass true.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskShopOpen : NetworkCommitTask
    {
        public class Result
        {
            public GShop gShop;
        }

        public readonly int shop_type = 0;

        public TaskShopOpen(int type)
        {
            shop_type = type;
        }

        protected override void RemoteTaskBegin()
        {
            ShopOpen shopType = new ShopOpen() { shop_type = shop_type };
            Send(shopType, false, false);
        }

        private void OnShopOpen_Re(ShopOpen_Re re)
        {
            Result res = new Result()
            {
                gShop = re.shop
            };

            SetFinishAccept(res);
        }

        /// <summary>
        /// Skips base.OnErrorInfo and rejects directly, so the caller receives error.retcode and
        /// error.msg in the RejectReason.
        /// </summary>
        protected override void OnErrorInfo(LANRAREL.Realm.ErrorInfo error)
        {
            SetFinishReject(new RejectReason(FFResult.RejectByRetcode, error.retcode, error.msg));
        }
    }
}
