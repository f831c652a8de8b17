/*
 * Records each faction gambling packet the player received, with the amount got and the amount
 * left, in a list kept in the local save. The save is written after every new record.
 */
using System;
using System.Collections.Generic;
using LANRAREL;

namespace CALTAVIA
{
    [Serializable]
    public class DataSaveFactionGambling
    {
        //红包金额保存
        [Serializable]
        public class SaveItem
        {
            public long packetId;
            public long gotTime;
            public int sectorId;
            public int cashGet;
            public int cashRemained;
        }

        public List<SaveItem> gamblingSaver;

        public void AddNewRecord(DataFactionGamblingPacketHistory history)
        {
            AddNewRecord(history.packetID, history.gotTime, history.sectorID, history.cashGet, history.cashRemained);
        }

        /// <summary>
        /// The list is created on first use because a loaded save may not have it. Each call
        /// appends, so the same packet added twice is stored twice.
        /// </summary>
        public void AddNewRecord(long packetId, long gotTime, int sectorId, int cachGet, int cachRemained)
        {
            if (gamblingSaver == null)
                gamblingSaver = new List<SaveItem>();

            gamblingSaver.Add(new SaveItem()
            {
                packetId = packetId,
                cashGet = cachGet,
                cashRemained = cachRemained,
                sectorId = sectorId,
                gotTime = gotTime
            });

            // Writing at once keeps a record from being lost if the game stops before the next
            // save.
            Bean<SettingsMan>.Instance.SaveLocal();
        }

        /// <summary>
        /// Empties the list but does not save; the change reaches disk on the next SaveLocal.
        /// </summary>
        public void Clear()
        {
            if(gamblingSaver != null)
                gamblingSaver.Clear();
        }
    }
}
