/*
 * Wraps one couple skill config and exposes its skill id and required couple level, each reading 0
 * when the config is null.
 */
namespace CALTAVIA
{
    public class DataEidolonCoupleSkill
    {
        ConfEidolonCoupleSkill conf;

        public DataEidolonCoupleSkill(ConfEidolonCoupleSkill conf)
        {
            this.conf = conf;
        }

        public int SkillId
        {
            get { return conf == null ? 0 : conf.skill_id; }
        }

        public int CoupleLevelRequired
        {
            get { return conf == null ? 0 : conf.couple_level_required; }
        }
    }
}
