/*
 * Finds items whose count rose over a stretch of play. Each snapshot sums item.count across every
 * bag in DataRun's packages, keyed by uuid through DataItemEqualityComparer, so the same uuid in
 * two bags merges into one total. StopTrack compares the two sums and keeps only the rises.
 */
using System.Collections.Generic;


namespace CALTAVIA
{
    /// <summary>
    /// Compares items by uuid alone and hashes the uuid cast to int. Count and other fields don't
    /// affect lookups, so an item whose count changed still finds its old entry.
    /// </summary>
    public class DataItemEqualityComparer : Singleton<DataItemEqualityComparer>, IEqualityComparer<DataItem>
    {
        public bool Equals(DataItem x, DataItem y)
        {
            return x.uuid == y.uuid;
        }

        public int GetHashCode(DataItem data)
        {
            return (int)data.uuid;
        }
    }
    public class ItemsTracker
    {
        private Dictionary<DataItem, int> oldItems = new Dictionary<DataItem, int>(DataItemEqualityComparer.Instance);

        private Dictionary<DataItem, int> newItems = new Dictionary<DataItem, int>(DataItemEqualityComparer.Instance);

        private Dictionary<DataItem, int> changedItemIds = new Dictionary<DataItem, int>();

        public ItemsTracker()
        {
            this.StartTrack();
        }

        public void StartTrack()
        {
            this.oldItems.Clear();
            // Walks every BagType value and skips bags that are absent from packages. The first
            // DataItem seen for a uuid becomes the key, and later ones with that uuid add their
            // count.
            foreach (BagType type in System.Enum.GetValues(typeof(BagType)))
            {
                if (Singleton<DataRun>.Instance.items.packages.ContainsKey(type))
                {
                    foreach (var item in Singleton<DataRun>.Instance.items.packages[type].items.Values)
                    {
                        if (this.oldItems.ContainsKey(item))
                        {
                            this.oldItems[item] += item.count;
                        }
                        else
                        {
                            this.oldItems[item] = item.count;
                        }
                    }
                }
            }
        }

        public void StopTrack()
        {
            this.newItems.Clear();
            this.changedItemIds.Clear();
            foreach (BagType type in System.Enum.GetValues(typeof(BagType)))
            {
                if (Singleton<DataRun>.Instance.items.packages.ContainsKey(type))
                {
                    foreach (var item in Singleton<DataRun>.Instance.items.packages[type].items.Values)
                    {
                        if (this.newItems.ContainsKey(item))
                        {
                            this.newItems[item] += item.count;
                        }
                        else
                        {
                            this.newItems[item] = item.count;
                        }
                    }
                }
            }
            RefreshChanged();
        }

        /// <summary>
        /// Example: 3 before and 5 after stores 2; 5 before and 3 after stores nothing; a uuid
        /// absent before with 4 after stores 4. A uuid present only before is never visited.
        /// </summary>
        private void RefreshChanged()
        {
            foreach (var item in this.newItems)
            {
                if (this.oldItems.ContainsKey(item.Key))
                {
                    if (this.oldItems[item.Key] < item.Value)
                    {
                        this.changedItemIds[item.Key] = item.Value - this.oldItems[item.Key];
                    }
                }
                else
                {
                    if (item.Value > 0)
                    {
                        this.changedItemIds[item.Key] = item.Value;
                    }
                }
            }
        }

        public Dictionary<DataItem, int> ChangedItemIds()
        {
            return this.changedItemIds;
        }
    }

}
