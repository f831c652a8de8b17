/*
 * Holds the role's level, spirit and stamina values before and after a level-up.
 */
namespace CALTAVIA
{
    public class RoleLevelUpInfo
    {
        public int oldLevel;
        public int newLevel;

        public int oldSpirit;
        public int newSpirit;

        public int oldStamina;
        public int newStamina;
    }
}
