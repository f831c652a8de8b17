/*
 * Lists fight power additions for one eidolon, identified by eidolon_id.
 */
namespace CALTAVIA
{
    public class ConfFightPowerEidolonLevelParam
    {
        public int eidolon_id;
        public int[] fight_power_adds;
    }
}
