/*
 * Holds one bag's items keyed by uuid, together with unlock and last-slot counters and a uuid
 * list. GetSortedList rebuilds that list from the items' uuids in dictionary enumeration order.
 * The same list instance is returned on every call, so earlier callers see its contents change.
 */
using System.Collections.Generic;
namespace CALTAVIA
{
    public class DataPackage
    {
        public Dictionary<long, DataItem> items = new Dictionary<long, DataItem>();
        public int unlockCount = 0;
        public int lastSlot = 0;
        private List<long> sortedList = new List<long>();
        public List<long> GetSortedList()
        {
            Sort();
            return sortedList;
        }

        public void Sort()
        {
            sortedList.Clear();
            var enumer = items.GetEnumerator();
            while(enumer.MoveNext())
            {
                sortedList.Add(enumer.Current.Value.uuid);
            }
        }
    }
}
