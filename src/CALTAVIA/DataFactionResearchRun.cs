/*
 * Holds the faction research techs keyed by tech id, built from the network list and padded with
 * level-0 entries for every configured tech. The queries all read that one table: prerequisite
 * checks, the furthest unlocked column, and joined prerequisite names passed through Locale.
 * Levels change through UpdateTechData, while Set and Clear replace or empty the whole table.
 */
using System.Collections.Generic;
using System.Text;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// Faction research run
    /// </summary>
    public class DataFactionResearchRun
    {
        /// <summary>
        /// Faction techs
        /// </summary>
        public Dictionary<int, DataFactionTech> FactionTeches
        {
            // Returns the live dictionary, not a copy, so callers that change it change this run's
            // table.
            get { return factionTechs; }
        }

        /// <summary>
        /// Set faction research run
        /// </summary>
        /// <param name="income"></param>
        public void Set(DataFactionResearchRun income)
        {
            // After this both runs hold the same dictionary object, so a later Clear or
            // SetFactionTechs on either one changes what the other sees.
            this.factionTechs = income.factionTechs;
        }

        /// <summary>
        /// Set faction techs
        /// </summary>
        /// <param name="gFactionTeches"></param>
        public void SetFactionTechs(List<GRoleFactionTech> gFactionTeches)
        {
            // Rebuilds the table from scratch: network entries first, then each configured tech
            // missing from them at level 0, so every non-null configured id ends up with an entry.
            factionTechs.Clear();

            int gCount = gFactionTeches.Count;
            for (int i = 0; i < gCount; ++i)
            {
                var data = new DataFactionTech();
                data.FromNet(gFactionTeches[i]);
                // Dictionary.Add throws on a repeated techID, so the incoming list must hold each
                // id once.
                factionTechs.Add(data.techID, data);
            }

            foreach (var techConf in Config.ReadFullDict<ConfFactionResearchTech>().Values)
            {
                if (techConf == null) continue;
                if (!factionTechs.ContainsKey(techConf.id))
                {
                    var data = new DataFactionTech();
                    data.Set(techConf.id, 0);
                    factionTechs.Add(data.techID, data);
                }
            }
        }

        /// <summary>
        /// Update tech data
        /// </summary>
        public bool UpdateTechData(int id, int level)
        {
            if (factionTechs.ContainsKey(id))
            {
                factionTechs[id].techLevel = level;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get current tech column
        /// </summary>
        public int UnlockTechAtMaxColumn()
        {
            // Starts at 1, so with no unlocked tech, or only unlocked techs in column 1 or below,
            // the result is 1; unlocked techs in columns 2 and 4 give 4.
            var column = 1;

            foreach (var techData in factionTechs.Values)
            {
                if (techData == null) continue;
                if (techData.isUnlock && techData.TechConf.position_column > column)
                {
                    column = techData.TechConf.position_column;
                }
            }

            return column;
        }

        /// <summary>
        /// CheckUnlockConditionPreTech
        /// </summary>
        public bool CheckUnlockConditionPreTech(DataFactionTech checkData)
        {
            // Any single prerequisite met is enough: a tech needing A at level 2 or B at level 1
            // passes when B is at 1 even if A is at 0. No prerequisites counts as met, and an id
            // missing from the table counts as unmet.
            bool isEnough = false;

            var preTechInfos = checkData.PreTechInfos;
            if (preTechInfos == null || preTechInfos.Length == 0)
            {
                isEnough = true;
            }
            else
            {
                int count = preTechInfos.Length;
                for (int i = 0; i < count; ++i)
                {
                    var preTechInfo = preTechInfos[i];
                    if (factionTechs.ContainsKey(preTechInfo.pre_tech_id))
                    {
                        var preTech = factionTechs[preTechInfo.pre_tech_id];
                        if (preTech != null && preTech.techLevel >= preTechInfo.pre_tech_level)
                        {
                            isEnough = true;
                            break;
                        }
                    }
                }
            }

            return isEnough;
        }

        /// <summary>
        /// GetPreTechNameString
        /// </summary>
        public string GetPreTechNameString(DataFactionTech techData, string separator)
        {
            // The builder comes from a pool and goes back after ToString, so it must not be
            // touched after Dealloc; setting Length to 0 empties whatever the pooled instance
            // still held.
            var sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;

            var preTechInfos = techData.PreTechInfos;
            if (preTechInfos != null && preTechInfos.Length != 0)
            {
                int count = preTechInfos.Length;
                for (int i = 0; i < count; ++i)
                {
                    var preTechInfo = preTechInfos[i];
                    // Prerequisite ids that are not in the table are skipped without a name.
                    if (factionTechs.ContainsKey(preTechInfo.pre_tech_id))
                    {
                        sb.Append(Locale.L(factionTechs[preTechInfo.pre_tech_id].TechConf.name));
                        sb.Append(separator);
                    }
                }
            }

            if (sb.Length > 0)
            {
                // Removes one trailing character after the last appended name.
                --sb.Length;
            }

            var result = sb.ToString();
            ObjectPool<StringBuilder>.Dealloc(sb);
            return result;
        }

        public void Clear()
        {
            this.factionTechs.Clear();
        }

        #region Private Methods and Fields

        Dictionary<int, DataFactionTech> factionTechs = new Dictionary<int, DataFactionTech>();

        #endregion
    }
}
