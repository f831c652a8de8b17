/*
 * Round-trips ConfBountyMissionConst as a presence flag, limits and counts as Int32, a
 * refresh-time string, two Int32 arrays, two color arrays and a nested ConfCost. Nested records
 * are delegated to their own serializers in the same order on both sides.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfBountyMissionConstSerializer : IConfigSerializer { 
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBountyMissionConst)o); }public static ConfBountyMissionConst Read(BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		return new ConfBountyMissionConst() {
		bount_mission_star_level_max = o.ReadInt32(),
		bounty_mission_play_count_max = o.ReadInt32(),
		bounty_mission_play_count_refresh_time = StringSerializer.Read(o),
		bounty_mission_recover_interval_seconds = o.ReadInt32(),
		cost_cash_count = o.ReadInt32(),
		first_random_missions = ArrayInt32Serializer.Read(o),
		first_refresh_missions = ArrayInt32Serializer.Read(o),
		rank_bg_sprite_color = ArrayConfBountyMissionConst_ColorSerializer.Read(o),
		refresh_cost = ConfCostSerializer.Read(o),
		tag_bg_sprite_color = ArrayConfBountyMissionConst_ColorSerializer.Read(o)
		};
		}
		public static void Write(BinaryWriter o, ConfBountyMissionConst d) {
		o.Write(d != null);
		if (d == null) return; 
		// bount_mission_star_level_max keeps its spelling as declared and is the first value after
		// the presence flag.
		o.Write(d.bount_mission_star_level_max);
		o.Write(d.bounty_mission_play_count_max);
		StringSerializer.Write(o, d.bounty_mission_play_count_refresh_time);
		o.Write(d.bounty_mission_recover_interval_seconds);
		o.Write(d.cost_cash_count);
		ArrayInt32Serializer.Write(o, d.first_random_missions);
		ArrayInt32Serializer.Write(o, d.first_refresh_missions);
		// The color arrays bracket refresh_cost: rank colors, then the cost record through
		// ConfCostSerializer, then tag colors, exactly as Read consumes them.
		ArrayConfBountyMissionConst_ColorSerializer.Write(o, d.rank_bg_sprite_color);
		ConfCostSerializer.Write(o, d.refresh_cost);
		ArrayConfBountyMissionConst_ColorSerializer.Write(o, d.tag_bg_sprite_color);
		}
	}
}
