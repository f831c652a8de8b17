using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// Players keyed by PlayerId, kept in the order added, with sort orders (indexings) that
    /// GetIndexedAll reads by number. TempLists returned must be disposed after used.
    /// </summary>
    public class RemotePlayerCollection<T> where T : DataRemotePlayer
    {
        private readonly List<T> items = new List<T>();
        private readonly Dictionary<PlayerId, T> byId = new Dictionary<PlayerId, T>();
        private readonly Dictionary<int, IComparer<T>> indexings = new Dictionary<int, IComparer<T>>();

        public int Count
        {
            get { return items.Count; }
        }

        public TempList<T> All
        {
            get
            {
                var result = TempList<T>.Alloc();
                result.AddRange(items);
                return result;
            }
        }

        public void AddIndexing(int index, IComparer<T> comparer)
        {
            indexings[index] = comparer;
        }

        /// <summary>
        /// All items in the order of the indexing; an index never added keeps the added order.
        /// </summary>
        public TempList<T> GetIndexedAll(int index)
        {
            TempList<T> result = All;
            IComparer<T> comparer;
            if (indexings.TryGetValue(index, out comparer))
                result.Sort(comparer);
            return result;
        }

        public bool Contains(PlayerId playerId)
        {
            return byId.ContainsKey(playerId);
        }

        public T Get(PlayerId playerId)
        {
            T item;
            byId.TryGetValue(playerId, out item);
            return item;
        }

        /// <summary>
        /// The items of the ids held here; the others drop out.
        /// </summary>
        public TempList<T> Get(IEnumerable<PlayerId> playerIds)
        {
            var result = TempList<T>.Alloc();
            foreach (PlayerId playerId in playerIds)
            {
                T item;
                if (byId.TryGetValue(playerId, out item))
                    result.Add(item);
            }
            return result;
        }

        public void Add(T item)
        {
            Set(item);
        }

        public void AddRange(IEnumerable<T> newItems)
        {
            SetMultiple(newItems);
        }

        /// <summary>
        /// Replaces the item of the same PlayerId in its place, or adds it at the end.
        /// </summary>
        public void Set(T item)
        {
            if (item == null)
                return;
            T old;
            if (byId.TryGetValue(item.PlayerId, out old))
                items[items.IndexOf(old)] = item;
            else
                items.Add(item);
            byId[item.PlayerId] = item;
        }

        public void SetMultiple(IEnumerable<T> newItems)
        {
            if (newItems == null)
                return;
            foreach (T item in newItems)
                Set(item);
        }

        public void SetData(IEnumerable<T> newItems)
        {
            Clear();
            SetMultiple(newItems);
        }

        public bool Remove(PlayerId playerId)
        {
            T item;
            if (!byId.TryGetValue(playerId, out item))
                return false;
            byId.Remove(playerId);
            items.Remove(item);
            return true;
        }

        public void RemoveMultiple(IEnumerable<PlayerId> playerIds)
        {
            if (playerIds == null)
                return;
            foreach (PlayerId playerId in playerIds)
            {
                T item;
                if (byId.TryGetValue(playerId, out item))
                {
                    byId.Remove(playerId);
                    items.Remove(item);
                }
            }
        }

        public void Clear()
        {
            items.Clear();
            byId.Clear();
        }
    }
}
