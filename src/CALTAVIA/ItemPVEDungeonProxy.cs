/*
 * Drives the item PVE dungeon. The enter request carries the item id taken from the first
 * parameter, and a winning result calls into the Lua OnDungeonOver hook.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class ItemPVEDungeonProxy: DungeonProxy
    {
        /// <summary>
        /// The value is taken as a double and truncated to int, so 12.0 gives 12.
        /// </summary>
        public int itemId { get { return (int)(double)param[0]; } }

        public ItemPVEDungeonProxy() : base(DungeonPlayType.ItemPVEDungeon) { }

        protected override LANRAREL.Common.MarshalData EnterRequest 
        {
            get {
                GItemPVEDungeonRequest req = new GItemPVEDungeonRequest();
                req.itemId = itemId;
                return req;
            }
        }

        protected override void OnBeforeOver(TaskDungeonOver.Result r)
        {
            // Lost or null results skip the Lua call.
            if (r == null || !r.Win)
                return;
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ItemDungeonMan", "OnDungeonOver");
        }
    }
}
