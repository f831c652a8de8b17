/*
 * Keeps a faction's event logs ordered newest first, with ties broken by event type and then
 * player id. Merge sorts an incoming batch with the same comparer and merges it with the current
 * list. It drops any entry that compares equal to the one just kept. SetEvents replaces the list
 * outright without sorting.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class FactionEventLogCollection
    {
        public List<DataFactionEventLog> Logs { get; private set; } 

        public FactionEventLogCollection() {
            Logs = new List<DataFactionEventLog>();
        }

        public void Merge(List<DataFactionEventLog> others)
        {
            if (others == null || others.Count <= 0)
                return;

            TempList<DataFactionEventLog> merged = TempList<DataFactionEventLog>.Alloc();
            var comparer = FactionEventLogCollection.EventComparer;
            DataFactionEventLog last = null;

            // Sorts the caller's list in place; the merge assumes Logs is already in comparer
            // order.
            others.Sort(comparer);
            
            int size0 = Logs.Count;
            int size1 = others.Count;
            int idx0 = 0;
            int idx1 = 0;

            while (true)
            {
                bool left = idx0 >= size0;
                bool right = idx1 >= size1;

                if (left && right)
                    break;

                // On equal keys the existing entry is taken first, so it is the one kept and the
                // incoming duplicate is skipped.
                bool less = !left && (right || comparer.Compare(Logs[idx0], others[idx1]) <= 0);
                bool nextLeft = right || less;
                bool nextRight = left || !less;
                DataFactionEventLog next = null;

                if (nextLeft)
                {
                    next = Logs[idx0];
                    ++idx0;
                }

                if(nextRight)
                {
                    next = others[idx1];
                    ++idx1;
                }

                // Only neighbours are compared, which is enough because both inputs are sorted.
                // For example, an existing and an incoming log with the same time, type and player
                // collapse to one.
                if (last == null || comparer.Compare(last, next) != 0)
                {
                    merged.Add(next);
                    last = next;
                }
            }

            Logs.Clear();
            Logs.AddRange(merged);
            merged.Dispose();
        }

        public void SetEvents(TempList<DataFactionEventLog> list)
        {
            Logs.Clear();
            Logs.AddRange(list);
        }

        private static readonly EventTimeComparer EventComparer;

        static FactionEventLogCollection()
        {
            EventComparer = new EventTimeComparer();
        }

        class EventTimeComparer : Comparer<DataFactionEventLog>
        {
            public override int Compare(DataFactionEventLog x, DataFactionEventLog y)
            {
                int comp = 0;
                // Sorts by time in descending order, so a log at 200 comes before one at 100;
                // event types also descend, and player ids ascend.
                comp = y.HappenedAt > x.HappenedAt ? 1 : (y.HappenedAt < x.HappenedAt ? -1 : 0);
                if (comp != 0) return comp;

                comp = y.EventType - x.EventType;
                if (comp != 0) return comp;

                return x.PlayerId > y.PlayerId ? 1 : (x.PlayerId < y.PlayerId ? -1 : 0);
            }
        }
    }
}
