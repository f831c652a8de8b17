/*
 * Faction rules: level thresholds for applying and founding, and cost arrays for founding,
 * renaming and badge changes. It also sets limits on applications, notifications, logs, bulletin
 * and name length, plus auto abdication and extinction days and quit penalties.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionconst")]
	public class ConfFactionConst
	{
		public int min_level_to_file_in_member_application;
		public int min_level_to_found_new;
		public ConfCost[] founding_costs;
		public int max_simultaneous_filed_applications;
		public int auto_denial_in_mins;
		public int max_pengding_applications;
		public int recruitment_advertisement_interval;
		public ConfCost[] renaming_costs;
		public int max_notifications_daily;
		public int auto_abdication_in_days;
		public int auto_extinction_in_days;
		public int max_log_entries;
		public int max_bulletin_text_length;
		public int min_vip_level_to_enable_deluxe_donation;
		public int max_notification_stash_depth;
		public int donation_reward_count;
		public string default_notice;
		public ConfCost[] change_badge_cost;
		public int default_min_join_level;
		public FactionApplyOperationType default_apply_type;
		public int quit_penalty_effective_from_level;
		public int quit_penalty_cooldown_in_minutes;
		public int min_name_length;
		public int max_name_length;

		/// <summary>
		/// These fields have initializers. XmlSerializer builds the object first and then sets only
		/// the elements that are present, so an omitted field keeps its value here. The same holds
		/// for recruit_broadcast_channel, which falls back to CONSCRIPT.
		/// </summary>
		public float update_training_interval = 60;
		public int main_city_stage_id = 101102;
		public int main_city_wormhole_ordinal = 2;
		public int territory_stage_id = 7;
		public int territory_stage_exit_ordinal = 0;

		[Optional]
		public ChatChannel recruit_broadcast_channel = ChatChannel.CONSCRIPT;
	}
}
