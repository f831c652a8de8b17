/*
 * Caches the factions currently offered in one list that keeps its identity; SetAvailableFactions
 * refills it, and FindInAvailableFactions looks one up by Uuid.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class DataFactionRun
    {
        private List<DataFaction> availableFactions;

        public List<DataFaction> AvailableFactions
        {
            get
            {
                return availableFactions;
            }
        }

        public DataFactionRun()
        {
            availableFactions = new List<DataFaction>();
        }

        /// <summary>
        /// Linear scan that returns the first faction with a matching Uuid, or null.
        /// </summary>
        public DataFaction FindInAvailableFactions(long factionId)
        {
            int length = availableFactions == null ? 0 : availableFactions.Count;
            for (int i = 0; i < length; ++i)
            {
                if (availableFactions[i].Uuid == factionId)
                    return availableFactions[i];
            }

            return null;
        }

        public void SetAvailableFactions(TempList<DataFaction> factions)
        {
            UpdateCacheList(availableFactions, factions);
        }

        private void UpdateCacheList<T>(List<T> cacheList, TempList<T> tempList)
        {
            // A null temporary list leaves the cache as it was instead of emptying it; otherwise
            // the cache is cleared and refilled in order.
            if (tempList == null)
                return;

            cacheList.Clear();
            cacheList.AddRange(tempList);
        }
    }
}
