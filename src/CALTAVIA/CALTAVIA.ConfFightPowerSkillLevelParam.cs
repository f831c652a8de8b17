/*
 * Per skill slot index: an attribute coefficient and a list of fight power additions.
 */
namespace CALTAVIA
{
    public class ConfFightPowerSkillLevelParam
    {
        public int skill_slot_index;
        public double attr_coef;
        public int[] fight_power_adds;
    }
}
