/*
 * Debug console page for granting or clearing inventory items. Each request is built as a
 * TaskDebugCommand and sent through NetworkMan. The GUI takes either a single id with a count or
 * an inclusive id range, and both handlers go through AddItemRange, which skips ids with no item
 * config before queuing them. A static equipment variant also takes strengthen and refine levels,
 * and it queues only equipment or treasure types.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class ConsolePageItem : ConsolePage
    {
        int itemId = 0;
        /// <summary>
        /// Both add rows use this count, so the range row reuses the count typed in the single-item
        /// row.
        /// </summary>
        int count = 1;

        int itemIdFrom = 0;
        int itemIdTo = 0;

        public ConsolePageItem() : base("item") { }

        public override void OnGUI()
        {
            using (new GUILayout.HorizontalScope("box"))
            {
                itemId = IntField("itemId", itemId);
                count = IntField("count", count);
                Button("add", AddItem);
            }

            using (new GUILayout.HorizontalScope("box"))
            {
                itemIdFrom = IntField("itemidfrom", itemIdFrom);
                itemIdTo = IntField("to", itemIdTo);
                Button("add", AddItemContinuous);
            }

            GUILayout.BeginHorizontal();
            Button("GemBag", () =>
            {
                GemTool.OpenGemPack();
            });
            GUILayout.EndHorizontal();

            Button("clearitems", RemoveAllItem);
        }

        private void AddItem()
        {
            // A single item is a range of length one: itemId 5 becomes from 5 to 5.
            ConsolePageItem.AddItemRange(itemId, itemId, count);
        }

        private void AddItemContinuous()
        {
            ConsolePageItem.AddItemRange(itemIdFrom, itemIdTo, count);
        }

        private void RemoveAllItem()
        {
            ConsolePageItem.RemoveAllItems();
        }

        public static void AddItemRange(int from, int to, int count)
        {
            // Ids must be positive and ordered, and count must be positive. For example, from 10
            // to 3 or count 0 returns without sending anything.
            if (!(from > 0 && to > 0 && from <= to && count > 0))
            {
                return;
            }

            TaskDebugCommand cmd = new TaskDebugCommand();
            for (int id = from; id <= to; ++id)
            {
                ConfItem item = Config.Get<ConfItem>(id, false);
                // Ids with no ConfItem entry are skipped, so a range with gaps such as 100..105
                // queues only the ids that exist.
                if (item == null)
                {
                    continue;
                }
                cmd.QueueAddItem(id, count);
            }
            // All queued adds go out in one commit. If every id was skipped, an empty command is
            // still committed.
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        public static void RemoveAllItems()
        {
            TaskDebugCommand cmd = new TaskDebugCommand();
            cmd.QueueClearAllItems();
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        public static void AddEquipmentRange(int from, int to, int strengthen, int refine, int count)
        {
            // Unlike count, strengthen and refine may be zero.
            if (!(from > 0 && to > 0 && from <= to && strengthen >= 0 && refine >= 0 && count > 0))
            {
                return;
            }

            TaskDebugCommand cmd = new TaskDebugCommand();
            for (int id = from; id <= to; ++id)
            {
                ConfItem item = Config.Get<ConfItem>(id, false);
                if (item == null)
                {
                    continue;
                }
                switch (item.type)
                {
                case ConfItem.Type.ITEM_TYPE_EQUIPMENT:
                    cmd.QueueAddEquipment(id, strengthen, refine, count);
                    break;
                case ConfItem.Type.ITEM_TYPE_TREASURE:
                    cmd.QueueAddTreasure(id, strengthen, refine, count);
                    break;
                // Any other item type is skipped without queuing.
                default:
                    continue;
                }
            }
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }
    }
}
