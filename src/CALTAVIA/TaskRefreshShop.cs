/*
 * Refreshes a shop's goods, sending the shop type and refresh type given to the constructor. The
 * reply's new shop state and the cost paid are passed on together in the Result.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskRefreshShop : NetworkCommitTask
    {
        public class Result
        {
            public GShop shop;
            public GCostOrBonusResult cost;
        }

        /// <summary>
        /// Both fields default to 0, but the only constructor overwrites them.
        /// </summary>
        public int shop_type = 0;
        public int refresh_type = 0;

        public TaskRefreshShop(int shopType, int refreshType)
        {
            shop_type = shopType;
            refresh_type = refreshType;
        }

        protected override void RemoteTaskBegin()
        {
            RefreshShop refreshShop = new RefreshShop() { shop_type = shop_type, refresh_type = refresh_type };
            Send(refreshShop, true, false);
        }

        private void OnRefreshShop_Re(RefreshShop_Re re)
        {
            Result res = new Result()
            {
                shop = re.shop,
                cost = re.cost
            };

            SetFinishAccept(res);
        }
    }
}
