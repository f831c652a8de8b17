/*
 * Holds arena opponent data: DataArenaEnemyItem carries one opponent's identity, appearance, rank,
 * power and hero line-up, and DataArenaFightHistoryItemData pairs such an opponent with one
 * fight's rank change, time and result. An opponent can be duplicated by Clone or by the copy
 * constructor through CopyFrom, or turned into a DataEnemyItem. Each of these routes builds new
 * hero and feature lists, so the result does not share those lists with the source.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    [Serializable]
    public class DataArenaEnemyItem : ICloneable
    {
        public long playerGuid;
        public String playerName;
        public int level = 0;
        public int rank = 0;  
        public int careerId = 0;
        public int faceId = 0;
        public int hairId = 0;
        public int hairColor = 0;
        public int mainHeroId = 0;
        public int roleType = 0;

        public long fightPower = 0;

        public List<DataSimpleHeroInfo> heroDatas;

        public List<int> features;

        public virtual string GetNameTitle()
        {
            return playerName;
        }

        /// <summary>
        /// Shallow-copies every field first, then replaces the two lists with new ones. Each
        /// non-null hero is cloned through DataSimpleHeroInfo.Clone, null slots stay null, and
        /// features are copied value by value. A null list on the source stays null in the copy.
        /// </summary>
        public object Clone()
        {
            var newObj = (DataArenaEnemyItem)MemberwiseClone();
            if (heroDatas != null)
            {
                newObj.heroDatas = new List<DataSimpleHeroInfo>(heroDatas.Count);
                for (int i = 0; i < heroDatas.Count; i++)
                    newObj.heroDatas.Add(heroDatas[i] == null ? null : (DataSimpleHeroInfo)heroDatas[i].Clone());
            }
            if (features != null)
                newObj.features = new List<int>(features);
            return newObj;
        }
        public DataArenaEnemyItem()
        {

        }
        public DataArenaEnemyItem(DataArenaEnemyItem copy)
        {
            CopyFrom(copy);
        }

        /// <summary>
        /// Copies fields one by one and rebuilds the hero list with the DataSimpleHeroInfo copy
        /// constructor. Null entries are kept in place, so hero positions line up with the source.
        /// The features loop tests copy.features for null on every pass, so a null source yields an
        /// empty list rather than null.
        /// </summary>
        public virtual void CopyFrom(DataArenaEnemyItem copy)
        {
            playerGuid = copy.playerGuid;
            playerName = copy.playerName;
            level = copy.level;
            rank = copy.rank;
            fightPower = copy.fightPower;
            careerId = copy.careerId;
            faceId = copy.faceId;
            hairId = copy.hairId;
            hairColor = copy.hairColor;
            heroDatas = new List<DataSimpleHeroInfo>();
            DataSimpleHeroInfo hero;
            for (int i = 0; i < copy.heroDatas.Count; i++)
            {
                if (copy.heroDatas[i] == null)
                {
                    hero = null;
                }
                else
                {
                    hero = new DataSimpleHeroInfo(copy.heroDatas[i]);
                }
                
                heroDatas.Add(hero);
            }
            mainHeroId = copy.mainHeroId;
            features = new List<int>();
            for (int i = 0; copy.features != null && i < copy.features.Count; i++)
                features.Add(copy.features[i]);
        }        


        /// <summary>
        /// Builds a DataEnemyItem from the identity, appearance and main hero fields plus a fresh
        /// copy of the hero list, with null slots kept in place; showTexts starts as an empty list.
        /// </summary>
        public virtual DataEnemyItem ToDataEnemyItem()
        {
            var enemyItem = new DataEnemyItem();
            enemyItem.playerGuid = playerGuid;
            enemyItem.playerName = playerName;
            enemyItem.careerId = careerId;
            enemyItem.faceId = faceId;
            enemyItem.hairId = hairId;
            enemyItem.hairColor = hairColor;
            enemyItem.mainHeroId = mainHeroId;
            enemyItem.showTexts = new List<string>();
            enemyItem.heroDatas = new List<DataSimpleHeroInfo>();
            DataSimpleHeroInfo hero = null;
            for (int i = 0; i < heroDatas.Count; i++)
            {
                if (heroDatas[i] == null)
                {
                    hero = null;
                }
                else
                {
                    hero = new DataSimpleHeroInfo(heroDatas[i]);
                }
                enemyItem.heroDatas.Add(hero);
            }
            return enemyItem;
        }


    }

    public class DataArenaFightHistoryItemData
    {
        public int rankOffset;
        public long fightTime;
        public bool win;
        public DataArenaEnemyItem enemyData;
    }
}
