/*
 * Accumulates per-skill fight statistics for one summoned eidolon and sums them on request. Pushed
 * items are grouped by skill id into entries created on first use. The first skill id that differs
 * from the summoning skill is remembered, so the damage of the summon skill plus that first skill
 * can be read later. Dispose passes disposal on to each per-skill entry.
 */
using System;
using System.Collections.Generic;

namespace Client.Character
{
    public class EidolonFightStatistic
    {
        private int summonedSkillId = 0; //召唤时候的技能（初始技能）
        private int firstSkillId = 0;    //召唤完成后的第一个技能
        private Dictionary<int, SkillFightStatistic> skillStatistics = new Dictionary<int, SkillFightStatistic>();
        
        public EidolonFightStatistic(int eidolonSkillId)
        {
            summonedSkillId = eidolonSkillId;
        }

        public void PushEidolonFightStatistic(StatisticItem item)
        {
            // Items with skill id 0 are dropped, so 0 never becomes a key in skillStatistics.
            if(item.skillId != 0)
            {
                var skillId = item.skillId;
                if (!skillStatistics.ContainsKey(skillId))
                {
                    skillStatistics.Add(skillId, SkillFightStatistic.Create(skillId));
                }
                skillStatistics[skillId].PushStatistic(item);
                // firstSkillId is set once and then kept: with summon skill 100 and items 100,
                // 205, 310 it becomes 205 and stays 205.
                if (firstSkillId == 0 && summonedSkillId != item.skillId)
                {
                    firstSkillId = item.skillId;
                }
            }
        }

        public Int64 GetStatistic(FightStatisticsType type, bool real = false)
        {
            Int64 statistic = 0;
            var it = skillStatistics.GetEnumerator();
            while (it.MoveNext())
            {
                statistic += it.Current.Value.GetStatistic(type, real);

            }
            return statistic;
        }

        public int GetFirstSkillId()
        {
            return firstSkillId;
        }

        public Int64 GetEidolonSkillAndFirstSkillDamage()
        {
            Int64 statistic = 0;
            // Until a non-summon skill arrives, firstSkillId is 0, which is never a key, so only
            // the summon skill's damage is counted.
            if (skillStatistics.ContainsKey(firstSkillId))
            {
                statistic+= skillStatistics[firstSkillId].GetStatistic(FightStatisticsType.Damage);
            }
            if (skillStatistics.ContainsKey(summonedSkillId))
            {
                statistic += skillStatistics[summonedSkillId].GetStatistic(FightStatisticsType.Damage);
            }
            return statistic;
        }

        public void Dispose()
        {
            var it = skillStatistics.GetEnumerator();
            while (it.MoveNext())
            {
                it.Current.Value.Dispose();
            }
        }

    }
}
