/*
 * Holds global farm constants: the worm tick period, a maximum area count, timeouts for the friend
 * list, friend detail, help info and help records, a help record length cap, a minimum hero
 * quality, a vip_debug_times array, and the debug_friend_awards and friend_debug_awards bonus
 * lists.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "farmconst")]
	public class ConfFarmConst 
	{
        // 矿机的AP tick间隔
        public long worm_period;
        public int max_area_count;
        public int friends_list_time_out;
        public int friends_detail_time_out;
        public int friends_help_info_time_out;

        public int min_hero_quality;

        public int[] vip_debug_times;
        public ConfBonus[] debug_friend_awards;
        public ConfBonus[] friend_debug_awards;

        public int friends_help_record_time_out;
        public int friends_help_record_max_length;
	}
}
