/*
 * Keeps rolling notices in four separate collections, and the caller pops each one on its own.
 * Real-time items stay sorted from the moment they are inserted. Popping them also ages them: a
 * stale item leaves the sorted list for the delayed queue, and a later PopDelayRollMessage returns
 * it unless it has gone stale there too. An empty collection pops null rather than throwing.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// The rolling notices waiting to be shown: urgent ones first come first served; real-time
    /// ones by priority then send time (RollMessageItem.AnnouncementCompare, smaller first), a
    /// real-time one gone stale moving to the delayed queue until it is stale there too; special
    /// ones as a stack, the latest on top.
    /// </summary>
    public class DataRollMessageRun
    {
        private readonly Queue<RollMessageItem> urgent = new Queue<RollMessageItem>();
        private readonly List<RollMessageItem> realTime = new List<RollMessageItem>();
        private readonly Queue<RollMessageItem> delayed = new Queue<RollMessageItem>();
        private readonly Stack<RollMessageItem> special = new Stack<RollMessageItem>();

        public void PushUrgentMessage(RollMessageItem item)
        {
            urgent.Enqueue(item);
        }

        public void PushUrgentMessage(GChatMessage message)
        {
            // Every urgent overload builds its item with -1 as the last argument, the same value
            // PushRealTimeRollMessage uses when no lifetime is given.
            PushUrgentMessage(new RollMessageItem(message, -1));
        }

        public void PushUrgentMessage(RollAnnouncementNotify notify, int type, ConfRoleEventBroadcastMessage conf, string content)
        {
            PushUrgentMessage(new RollMessageItem(notify, type, conf, content, -1));
        }

        public RollMessageItem PopUrgentMessage()
        {
            return urgent.Count > 0 ? urgent.Dequeue() : null;
        }

        public void PushRealTimeRollMessage(GChatMessage message, int lifetime = -1)
        {
            PushRealTimeRollMessage(new RollMessageItem(message, lifetime));
        }

        public void PushRealTimeRollMessage(RollAnnouncementNotify notify, int type, ConfRoleEventBroadcastMessage conf, string content)
        {
            PushRealTimeRollMessage(new RollMessageItem(notify, type, conf, content, -1));
        }

        private void PushRealTimeRollMessage(RollMessageItem item)
        {
            int index = 0;
            // The scan walks past every item that orders before or equal to the new one. The list
            // stays sorted, items that compare equal keep their arrival order, and the cost grows
            // linearly with the list length.
            while (index < realTime.Count && Order(realTime[index]).CompareTo(Order(item)) <= 0)
                ++index;
            realTime.Insert(index, item);
        }

        public RollMessageItem PopRealTimeRollMessage()
        {
            // One call can move several stale items. With three timed-out items at the front and a
            // fresh fourth, the first three go to delayed and the fourth is returned.
            while (realTime.Count > 0)
            {
                RollMessageItem item = realTime[0];
                realTime.RemoveAt(0);
                if (!item.IsRealTimeOut())
                    return item;
                delayed.Enqueue(item);
            }
            return null;
        }

        public RollMessageItem PopDelayRollMessage()
        {
            while (delayed.Count > 0)
            {
                RollMessageItem item = delayed.Dequeue();
                // Items that are stale here too are dropped for good, not queued again.
                if (!item.IsDelayTimeOut())
                    return item;
            }
            return null;
        }

        public void PushSpecialRollMessage(RollMessageItem item)
        {
            special.Push(item);
        }

        public bool HasSpecialRollMessageInStack()
        {
            return special.Count > 0;
        }

        public RollMessageItem PopSpecialRollMessage()
        {
            return special.Count > 0 ? special.Pop() : null;
        }

        public void ClearAll()
        {
            urgent.Clear();
            realTime.Clear();
            delayed.Clear();
            special.Clear();
        }

        /// <summary>
        /// Builds a new comparison key from priority and send time on every call;
        /// AnnouncementCompare's CompareTo decides the order.
        /// </summary>
        private static RollMessageItem.AnnouncementCompare Order(RollMessageItem item)
        {
            return new RollMessageItem.AnnouncementCompare { priority = item.priority, sendTime = item.sendTime };
        }
    }
}
