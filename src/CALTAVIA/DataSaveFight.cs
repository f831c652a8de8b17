/*
 * Stores the chosen fight mode and the set of skills already cast at least once, so fight code can
 * tell a skill's first use.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CALTAVIA
{
    [System.Serializable]
    public class DataSaveFight
    {
        /// <summary>
        /// These fields are private but are still written by binary serialization, so both persist.
        /// </summary>
        private FightStatus fight_status = FightStatus.Manual;
        private List<int> skill_casted = new List<int>();
        public FightStatus GetFightStatus()
        {
            // A stored value outside the Manual to Auto range reads as Manual. SetFightStatus
            // likewise ignores values outside that range.
            if (fight_status >= FightStatus.Manual && fight_status <= FightStatus.Auto)
                return fight_status;
            else
                return FightStatus.Manual;
        }

        public void SetFightStatus(FightStatus status)
        {
            if (status >= FightStatus.Manual && status <= FightStatus.Auto)
                fight_status = status;
        }

        public void SetSkillCasted(int skillID)
        {
            if(!skill_casted.Contains(skillID))
                skill_casted.Add(skillID);
        }

        public bool FirstTimeToCastSkill(int skillID)
        {
            return !skill_casted.Contains(skillID);
        }
    }
}
