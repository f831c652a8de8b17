/*
 * Buys count units of an item from a shop and reports what changed. The request carries the shop
 * type, item id, count and the role's level. The Result repeats the three constructor values next
 * to the server's cost-or-bonus changes.
 */
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskBuyShopItem : NetworkCommitTask
    {
        public class Result
        {
            public GCostOrBonusResult changes;
            public int shopType;
            public int shopId;
            public int itemCount;
        }

        public readonly int shop_type;
        public readonly int id;
        public readonly int count;

        public TaskBuyShopItem(int type, int itemId, int itemCount)
        {
            shop_type = type;
            id = itemId;
            count = itemCount;
        }

        protected override void RemoteTaskBegin()
        {
            // The role level is read when the request is sent, not when the task is constructed.
            BuyShopItem buyShopItem = new BuyShopItem() { shop_type = shop_type, id = id, count = count, roleLevel = Bean<RoleMan>.Instance.GetLevel() };
            Send(buyShopItem, true, false);
        }

        private void OnBuyShopItem_Re(BuyShopItem_Re re)
        {
            Result res = new Result()
            {
                shopType = shop_type,
                shopId = id,
                itemCount = count,
                changes = re.item_bonus
            };
            SetFinishAccept(res);
        }
    }
}
