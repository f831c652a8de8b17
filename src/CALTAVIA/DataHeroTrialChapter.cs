/*
 * Builds the rewards of one hero-trial chapter from its list of level ids. Each level's configured
 * bonuses are merged into one list, so entries with the same bonus type and id are added together.
 */
namespace CALTAVIA
{
    using System.Collections.Generic;

    public class DataHeroTrialChapter
    {
        private List<int> levelIds;

        /// <summary>
        /// Copies the ids into its own list, so the caller may clear or reuse the list it passed in
        /// afterwards.
        /// </summary>
        public DataHeroTrialChapter(List<int> levelIds)
        {
            this.levelIds = new List<int>();
            this.levelIds.AddRange(levelIds);
        }

        /// <summary>
        /// Uses count_max as the bonus count. Returns null for a null drop.
        /// </summary>
        public static ConfBonus DropToConfBonus(ConfMultiDrop.Drop drop)
        {
            if (drop != null)
            {
                return new ConfBonus { 
                    bonus_count = drop.count_max,
                    bonus_id = drop.id,
                    bonus_type = drop.type
                };
            }
            return null;
        }

        public List<ConfBonus> GetRewards()
        {
            // A new list is built on every call, so counts never build up across calls.
            List<ConfBonus> list = new List<ConfBonus>();
            if (this.levelIds != null)
            {
                for (int j = 0; j < this.levelIds.Count; j++)
                {
                    ConfHeroTrialLevel level = Config.Get<ConfHeroTrialLevel>(this.levelIds[j], true);
                    // Levels with no config are skipped without an error.
                    for (int k = 0; (level != null) && (k < level.level_bonuses.Length); k++)
                    {
                        this.SumRewards(level.level_bonuses[k], list);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Merges reward into lst by bonus type and then bonus id. A match has its bonus_count
        /// raised in place; otherwise the result of ItemMan.CopyConfBonus is appended. For example,
        /// two levels that each give type 1, id 100, count 5 leave one entry with count 10.
        /// </summary>
        public void SumRewards(ConfBonus reward, List<ConfBonus> lst)
        {
            // The local is what the lambdas below capture.
            ConfBonus item = reward;
            List<ConfBonus> list = lst.FindAll(o => o.bonus_type == item.bonus_type);
            if (list == null)
            {
                lst.Add(ItemMan.CopyConfBonus(item));
            }
            else
            {
                ConfBonus bonus = list.Find(o => o.bonus_id == item.bonus_id);
                if (bonus == null)
                {
                    lst.Add(ItemMan.CopyConfBonus(item));
                }
                else
                {
                    bonus.bonus_count += item.bonus_count;
                }
            }
        }
    }
}
