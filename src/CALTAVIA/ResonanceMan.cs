/*
 * Computes a hero's resonance levels from equipment, treasure and gem upgrade levels by looking
 * them up in threshold tables from Config, and maps resonance levels back to table rows and
 * required upgrade levels. Equipment and treasure resonance is the lowest tier any equipped piece
 * reaches; an empty slot or a piece below the table gives 0. Gem resonance comes from the sum of
 * the gem levels, and assist-troop resonance is the table position of the highest threshold
 * reached. The troop-status methods count how many troop positions meet a given requirement.
 */
using UnityEngine;
using System;

namespace CALTAVIA
{
    public class ResonanceMan : Bean<ResonanceMan>
    {
        public override void OnInit()
        {

        }

        public int GetEquipStrengthenResonanceLevel(int heroIndex)
        {
            int resonanceLv = 0;
            // Every equipment position must hold a piece whose strengthen level reaches some table
            // row; one empty slot or unmatched piece makes the whole result 0.
            for (int posIdx = 0; posIdx < Config.equipconst.equipment_count_per_hero_pos; posIdx++)
            {
                int equipGlobalIdx = Bean<EquipmentMan>.Instance.GetPosIndex(heroIndex, posIdx);
                DataItemEquipment dataEquip = Bean<EquipmentMan>.Instance.GetDataItemEquipmentOfPos(equipGlobalIdx);
                if (dataEquip == null) { return 0; }
                ConfEquipmentStrengthenResonance conf = GetEquipmentStrengthenResonanceConfByStrengthenLv(dataEquip.StrengthenLevel);
                if (conf == null) { return 0; }
                if (posIdx == 0)
                {
                    resonanceLv = conf.resonance_lv;
                }
                else
                {
                    // Keeps the minimum, so the weakest piece sets the level; e.g. pieces at tiers
                    // 3, 2, 4 and 3 give 2.
                    resonanceLv = conf.resonance_lv < resonanceLv ? conf.resonance_lv : resonanceLv;
                }
            }
            return resonanceLv;
        }        

        private ConfEquipmentStrengthenResonance GetEquipmentStrengthenResonanceConfByStrengthenLv(int strengthenLv)
        {            
            // Scans from the last row down and returns the first row whose strengthen_lv is not
            // above the level, which is the highest tier reached when rows ascend; e.g. thresholds
            // 10, 20, 30 with level 25 give the 20 row, and level 5 gives null.
            for (int i = Config.equipmentstrengthenresonances.Length - 1; i > -1; i--)
            {
                ConfEquipmentStrengthenResonance conf = Config.equipmentstrengthenresonances[i];
                if (strengthenLv >= conf.strengthen_lv)
                {
                    return conf;
                }
            }
            return null;
        }

        public ConfEquipmentStrengthenResonance GetEquipmentStrengthenResonanceConf(int resonanceLv)
        {
            // Same downward scan keyed on resonance_lv, giving the row of the highest tier not
            // above resonanceLv.
            for (int i = Config.equipmentstrengthenresonances.Length - 1; i > -1; i--)
            {
                ConfEquipmentStrengthenResonance conf = Config.equipmentstrengthenresonances[i];
                if (resonanceLv >= conf.resonance_lv)
                {
                    return conf;
                }
            }
            return null;
        }

        public int GetEquipRefineResonanceLevel(int heroIndex)
        {
            int resonanceLv = 0;
            // Same rule as the strengthen version, where every piece is required and the minimum
            // wins, but using RefineLevel.
            for (int posIdx = 0; posIdx < Config.equipconst.equipment_count_per_hero_pos; posIdx++)
            {
                int equipGlobalIdx = Bean<EquipmentMan>.Instance.GetPosIndex(heroIndex, posIdx);
                DataItemEquipment dataEquip = Bean<EquipmentMan>.Instance.GetDataItemEquipmentOfPos(equipGlobalIdx);
                if (dataEquip == null) { return 0; }
                ConfEquipmentRefineResonance conf = GetEquipmentRefineResonanceConfByRefineLv(dataEquip.RefineLevel);
                if (conf == null) { return 0; }
                if (posIdx == 0)
                {
                    resonanceLv = conf.resonance_lv;
                }
                else
                {
                    resonanceLv = conf.resonance_lv < resonanceLv ? conf.resonance_lv : resonanceLv;
                }
            }
            return resonanceLv;
        }

        private ConfEquipmentRefineResonance GetEquipmentRefineResonanceConfByRefineLv(int refineLv)
        {
            // Returns the highest row whose refine_lv is not above refineLv, or null when the
            // level is below the first row.
            for (int i = Config.equipmentrefineresonances.Length - 1; i > -1; i--)
            {
                ConfEquipmentRefineResonance conf = Config.equipmentrefineresonances[i];
                if (refineLv >= conf.refine_lv)
                {
                    return conf;
                }
            }
            return null;
        }

        public ConfEquipmentRefineResonance GetEquipmentRefineResonanceConf(int resonanceLv)
        {
            for (int i = Config.equipmentrefineresonances.Length - 1; i > -1; i--)
            {
                // Downward scan keyed on resonance_lv, as in the strengthen version.
                ConfEquipmentRefineResonance conf = Config.equipmentrefineresonances[i];
                if (resonanceLv >= conf.resonance_lv)
                {
                    return conf;
                }
            }
            return null;
        }        

        /// <summary>
        /// 返回0表示未达到1级共鸣
        /// </summary>
        /// <param name="heroIndex"></param>
        /// <returns></returns>
        public int GetTreasureStrengthenResonanceLevel(int heroIndex)
        {
            int resonanceLv = 0;
            //宝物共鸣只针对已装配的宝物（1，2号位置）         
            for (int posIdx = 0; posIdx < 2; posIdx++)
            {                
                // If either position is empty or below the table the result is 0; otherwise the
                // lower of the two resonance_level values is returned.
                int pstGidx = Bean<TreasureMan>.Instance.GetPosIndex(heroIndex, posIdx);               
                DataItemTreasure dataTsr = Bean<TreasureMan>.Instance.GetDataTreasureOnPos(pstGidx);
                if(dataTsr==null) { return 0; }
                ConfTreasureStrengthenResonance conf = GetTreasureStrengthenResonanceConf(dataTsr.StrengthenLevel);
                if (conf == null) { return 0; }
                if (posIdx == 0)
                {
                    resonanceLv = conf.resonance_level;
                }
                else
                {
                    resonanceLv = conf.resonance_level < resonanceLv ? conf.resonance_level : resonanceLv;
                }
            }
            return resonanceLv;
        }

        public ConfTreasureStrengthenResonance GetTreasureStrengthenResonanceConf(int strengthenLv)
        {
            // The full dict is read as keyed 1 to Count; scanning from Count down returns the
            // highest row whose req_strengthen_level is not above strengthenLv.
            for (int i = Config.ReadFullDict<ConfTreasureStrengthenResonance>().Count; i > 0; i--)
            {
                ConfTreasureStrengthenResonance conf = Config.ReadFullDict<ConfTreasureStrengthenResonance>()[i];
                if (strengthenLv >= conf.req_strengthen_level)
                {
                    return conf;
                }
            }
            return null;
        }

        /// <summary>
        /// 返回0表示未达到1级共鸣
        /// </summary>
        /// <param name="heroIndex"></param>
        /// <returns></returns>
        public int GetTreasureRefineResonanceLevel(int heroIndex)
        {
            int resonanceLv = 0;
            //宝物共鸣只针对已装配的宝物（1，2号位置）     
            for (int posIdx = 0; posIdx < 2; posIdx++)
            {
                int pstGidx = Bean<TreasureMan>.Instance.GetPosIndex(heroIndex, posIdx);
                DataItemTreasure dataTsr = Bean<TreasureMan>.Instance.GetDataTreasureOnPos(pstGidx);
                if (dataTsr == null) { return 0; }
                ConfTreasureRefineResonance conf = GetTreasureRefineResonanceConf(dataTsr.RefineLevel);
                if (conf == null) { return 0; }
                if (posIdx == 0)
                {
                    resonanceLv = conf.resonance_level;
                }
                else
                {
                    resonanceLv = conf.resonance_level < resonanceLv ? conf.resonance_level : resonanceLv;
                }
            }
            return resonanceLv;
        }

        public ConfTreasureRefineResonance GetTreasureRefineResonanceConf(int refineLv)
        {
            // Same downward scan over keys Count to 1, keyed on req_refine_level.
            for (int i = Config.ReadFullDict<ConfTreasureRefineResonance>().Count; i > 0; i--)
            {
                ConfTreasureRefineResonance conf = Config.ReadFullDict<ConfTreasureRefineResonance>()[i];
                if (refineLv >= conf.req_refine_level)
                {
                    return conf;
                }
            }
            return null;
        }

        public ConfTreasureStrengthenResonance GetTreasureStrengthenResonanceConfWithResonanceLv(int resonanceLv)
        {
            // A level above the row count returns null before the scan; otherwise the highest row
            // whose resonance_level is not above resonanceLv is returned.
            if (resonanceLv > Config.ReadFullDict<ConfTreasureStrengthenResonance>().Count)
            {
                return null;
            }
            for (int i = Config.ReadFullDict<ConfTreasureStrengthenResonance>().Count; i > 0; i--)
            {
                ConfTreasureStrengthenResonance conf = Config.ReadFullDict<ConfTreasureStrengthenResonance>()[i];
                if (resonanceLv >= conf.resonance_level)
                {
                    return conf;
                }
            }
            return null;
        }

        public ConfTreasureRefineResonance GetTreasureRefineResonanceConfWithResonanceLv(int resonanceLv)
        {
            // Same bound and scan as the strengthen version, on the refine table.
            if (resonanceLv > Config.ReadFullDict<ConfTreasureRefineResonance>().Count)
            {
                return null;
            }
            for (int i = Config.ReadFullDict<ConfTreasureRefineResonance>().Count; i > 0; i--)
            {
                ConfTreasureRefineResonance conf = Config.ReadFullDict<ConfTreasureRefineResonance>()[i];
                if (resonanceLv >= conf.resonance_level)
                {
                    return conf;
                }
            }
            return null;
        }


        /// <summary>
        /// Maps a resonance level to the strengthen level its row requires: 0 or less gives 0, and
        /// a level above Count clamps to the last row; e.g. with 5 rows, level 7 reads row 5.
        /// </summary>
        public int GetTreasureStrengthenReqLevel(int lv)
        {
            if (lv <= 0)
            {
                return 0;
            }
            if (lv > Config.ReadFullDict<ConfTreasureStrengthenResonance>().Count)
            {
                return Config.ReadFullDict<ConfTreasureStrengthenResonance>()[Config.ReadFullDict<ConfTreasureStrengthenResonance>().Count].req_strengthen_level;
            }
            return Config.ReadFullDict<ConfTreasureStrengthenResonance>()[lv].req_strengthen_level;
        }

        /// <summary>
        /// Refine counterpart, with the same clamping.
        /// </summary>
        public int GetTreasureRefineReqLevel(int lv)
        {
            if (lv <= 0)
            {
                return 0;
            }
            if (lv > Config.ReadFullDict<ConfTreasureRefineResonance>().Count)
            {
                return Config.ReadFullDict<ConfTreasureRefineResonance>()[Config.ReadFullDict<ConfTreasureRefineResonance>().Count].req_refine_level;
            }
            return Config.ReadFullDict<ConfTreasureRefineResonance>()[lv].req_refine_level;
        }

        /// <summary>
        /// Equipment tables are 0-based arrays, so level lv reads index lv - 1, and levels past the
        /// end clamp to the last element; e.g. with 4 rows, level 2 reads index 1.
        /// </summary>
        public int GetEquipStrengthenReqLevel(int lv)
        {
            if (lv <= 0)
            {
                return 0;
            }
            if (lv > Config.equipmentstrengthenresonances.Length)
            {
                return Config.equipmentstrengthenresonances[Config.equipmentstrengthenresonances.Length - 1].strengthen_lv;
            }
            return Config.equipmentstrengthenresonances[lv - 1].strengthen_lv;
        }

        /// <summary>
        /// Refine counterpart, with the same indexing and clamping.
        /// </summary>
        public int GetEquipRefineReqLevel(int lv)
        {
            if (lv <= 0)
            {
                return 0;
            }
            if (lv > Config.equipmentrefineresonances.Length)
            {
                return Config.equipmentrefineresonances[Config.equipmentrefineresonances.Length - 1].refine_lv;
            }
            return Config.equipmentrefineresonances[lv - 1].refine_lv;
        }

        #region hero assist resonance

        public int GetAssistTroopResonanceLevel(int levelSum)
        {
            int levelVal = levelSum;
            var resonances = Config.heroassistresonances;
            // The level is the row's position rather than a field; e.g. NeedValue 100, 200, 300
            // with a sum of 250 gives level 2, and a sum below 100 gives 0.
            for (int i = resonances.Count - 1; i >= 0; i--)
            {
                var ar = resonances[i];
                if (levelVal >= ar.NeedValue)
                {
                    //ar.NeedValue条件被满足时应该给的共鸣等级是索引i+1处的值
                    return i + 1;
                }
            }
            return 0;
        }

        public int GetAssistTroopFightPowerResonaceLevel(long fight_power)
        {
            var resonances = Config.heroassistfightpowerresonances;
            // Same position-based level for total fight power, compared as a long.
            for (int index = resonances.Count - 1;index >= 0;index--)
            {
                var ar = resonances[index];
                if(fight_power >= ar.NeedValue)
                {
                    return index + 1;
                }
            }

            return 0;
        }

        #endregion

        #region Gem

        public int GetGemResonanceLevel(int levelSum)
        {
            var confs = Config.gemstrengthenresonances;
            // Unlike the assist tables, the level comes from the row's resonance_lv field, taken
            // from the last row whose strengthen_lv is not above levelSum.
            for (int i = confs.Length - 1; i >= 0; i--)
            {
                var conf = confs[i];
                if (levelSum >= conf.strengthen_lv)
                {
                    return conf.resonance_lv;
                }
            }

            return 0;
        }

        public ConfGemStrengthenResonance GetConfGemStrengthenResonance(int resonanceLevel)
        {
            var confs = Config.gemstrengthenresonances;
            int num = confs.Length;
            // Exact match on resonance_lv; returns null if no row has that level.
            for (int index = 0;index < num;index++)
            {
                var conf = confs[index];
                if(conf.resonance_lv == resonanceLevel)
                {
                    return conf;
                }
            }

            return null;
        }

        public int MaxGemStrengthenResonance()
        {
            // Reads the last row, so the table needs at least one row and is taken to end with the
            // highest level.
            return Config.gemstrengthenresonances[Config.gemstrengthenresonances.Length - 1].resonance_lv;
        }

        public int GetHeroGemStrengthenResonanceLevel(int troopIndex)
        {
            var itemMan = Bean<ItemGemMan>.Instance;
            int levelSum = 0;
            // Sums levels over every gem slot and skips empty ones; e.g. gems of level 3 and 5
            // with one empty slot give 8.
            for (int i = 0; i < ItemGemMan.HeroMaxGemSlot; i++)
            {
                var gem = itemMan.GetEquipedGemFromSlot(troopIndex, i);
                if (gem == null)
                {
                    continue;
                }

                levelSum += gem.Level;
            }

            //没有镶嵌宝石返回的即没有共鸣的等级 - 0，所以共鸣等级小于共鸣要求的等级的可以进行排序
            return (levelSum > 0) ? GetGemResonanceLevel(levelSum) : 0;
        }

        #endregion

        #region troop status

        public int CountOfTroopPosWithEquipStrengthenResonanceLevel(int level)
        {
            int num = 0;
            // Each troop position index is passed as the hero index. The resonance level is turned
            // into the strengthen level its row requires, and positions whose requirement is at
            // least level are counted; e.g. resonance 2 whose row needs 20 counts for level 15 but
            // not for 25, and resonance 0 maps to 0.
            for (int posIdx = 0;posIdx < Config.heroconst.hero_count_per_troop;posIdx++)
            {
                var r = GetEquipStrengthenResonanceLevel(posIdx);
                var l = GetEquipStrengthenReqLevel(r);
                if (l >= level)
                {
                    ++num;
                }
            }

            return num;
        }

        public int CountOfTroopPosWithEquipRefineResonanceLevel(int level)
        {
            int num = 0;
            // Same count, using refine resonance mapped to its required refine level.
            for (int posIdx = 0; posIdx < Config.heroconst.hero_count_per_troop; posIdx++)
            {
                var r = GetEquipRefineResonanceLevel(posIdx);
                var l = GetEquipRefineReqLevel(r);
                if (l >= level)
                {
                    ++num;
                }
            }

            return num;
        }

        public int CountOfTroopPosWithTreasureStrengthenResonanceLevel(int level)
        {
            int num = 0;
            // Same count, using treasure strengthen resonance mapped through the 1-based treasure
            // table.
            for (int posIdx = 0; posIdx < Config.heroconst.hero_count_per_troop; posIdx++)
            {
                var r = GetTreasureStrengthenResonanceLevel(posIdx);
                var l = GetTreasureStrengthenReqLevel(r);
                if (l >= level)
                {
                    ++num;
                }
            }

            return num;
        }

        public int CountOfTroopPosWithTreasureRefineResonanceLevel(int level)
        {
            int num = 0;
            // Same count, using treasure refine resonance.
            for (int posIdx = 0; posIdx < Config.heroconst.hero_count_per_troop; posIdx++)
            {
                var r = GetTreasureRefineResonanceLevel(posIdx);
                var l = GetTreasureRefineReqLevel(r);
                if (l >= level)
                {
                    ++num;
                }
            }

            return num;
        }

        public int CountOfTroopPosWithGemStrengthenResonanceLevel(int level)
        {
            int num = 0;
            // Gem resonance is compared with level directly, without mapping it to a required
            // level.
            for (int posIdx = 0; posIdx < Config.heroconst.hero_count_per_troop; posIdx++)
            {
                var r = GetHeroGemStrengthenResonanceLevel(posIdx);
                if (r >= level)
                {
                    ++num;
                }
            }

            return num;
        }

        public int CountOfTroopPosWithGemRefineResonanceLevel(int level)
        {
            // Always returns 0, whatever the level.
            return 0;
        }

        #endregion
    }
}
