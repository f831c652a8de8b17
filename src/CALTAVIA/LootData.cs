/*
 * Holds the loot tied to one spawned unit in a stage: its uuid, monster template, rage value and
 * bonus config list. It also derives a client-side id from the stage and unit.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public sealed class LootData
    {
        public long uuid;
        public int stageID;
        public int unitID;
        public int monsterTemplateId;
        public int rage;

		public List<ConfBonus> bonus;
        public LootData(long uuid, int stageid, int spawnID, int monsterTemplateID, int rage, List<ConfBonus> bonus)
        {
            this.uuid = uuid;
            this.stageID = stageid;
            this.unitID = spawnID;
            this.monsterTemplateId = monsterTemplateID;
            this.rage = rage;
            this.bonus = bonus;
        }

        public int GetClientUniqeID()
        {
            return GetClientUniqueID(stageID, unitID);
        }

        /// <summary>
        /// Computes stageID * 10000 + unitID, so stage 12 unit 34 gives 120034. Ids only stay
        /// distinct while unitID is between 0 and 9999.
        /// </summary>
        public static int GetClientUniqueID(int stageID, int unitID)
        {
            return stageID * 10000 + unitID;
        }
    }
}
