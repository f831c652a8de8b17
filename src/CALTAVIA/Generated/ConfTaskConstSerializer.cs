/*
 * Reads and writes the task constants record: seven icon-path strings, an NPC change duration and
 * list of NPC ids, an achievement display count, and several pairs of id bounds. Because the
 * strings and the id array vary in length, no later field has a fixed offset, and Read must
 * consume every value in the same sequence Write emits it.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTaskConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTaskConst)o); }
		public static ConfTaskConst Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfTaskConst();
			// The seven strings come first and each is encoded by StringSerializer, so the offsets
			// of all the scalars depend on those string lengths.
			d.achievement_box_icon = StringSerializer.Read(o);
			d.maintown_npc_head_task_can_acceptable_mainline_icon = StringSerializer.Read(o);
			d.maintown_npc_head_task_can_acceptable_mainline_icon_special = StringSerializer.Read(o);
			d.maintown_npc_head_task_can_acceptable_not_mainline_icon = StringSerializer.Read(o);
			d.maintown_npc_head_task_can_acceptable_not_mainline_icon_special = StringSerializer.Read(o);
			d.maintown_npc_head_task_can_finish_icon = StringSerializer.Read(o);
			d.maintown_npc_head_task_can_finish_icon_special = StringSerializer.Read(o);
			// npc_change_duration is 8 bytes, unlike the 4-byte ids around it; reading it as Int32
			// would shift every later field by four bytes.
			d.npc_change_duration = o.ReadInt64();
			d.npc_changed_ids = ArrayInt32Serializer.Read(o);
			d.show_achievement_got_count = o.ReadInt32();
			// The fields follow the alphabetical order of their names, so each id range is stored
			// end first and then start; swapping these two lines in only one of Read or Write
			// would invert the ranges.
			d.task_achievement_id_end = o.ReadInt32();
			d.task_achievement_id_start = o.ReadInt32();
			d.task_cycle_id = o.ReadInt32();
			d.task_daily_id_end = o.ReadInt32();
			d.task_daily_id_start = o.ReadInt32();
			d.task_sub_cycle_id_end = o.ReadInt32();
			d.task_sub_cycle_id_start = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfTaskConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.achievement_box_icon);
			StringSerializer.Write(o, d.maintown_npc_head_task_can_acceptable_mainline_icon);
			StringSerializer.Write(o, d.maintown_npc_head_task_can_acceptable_mainline_icon_special);
			StringSerializer.Write(o, d.maintown_npc_head_task_can_acceptable_not_mainline_icon);
			StringSerializer.Write(o, d.maintown_npc_head_task_can_acceptable_not_mainline_icon_special);
			StringSerializer.Write(o, d.maintown_npc_head_task_can_finish_icon);
			StringSerializer.Write(o, d.maintown_npc_head_task_can_finish_icon_special);
			o.Write(d.npc_change_duration);
			ArrayInt32Serializer.Write(o, d.npc_changed_ids);
			o.Write(d.show_achievement_got_count);
			o.Write(d.task_achievement_id_end);
			o.Write(d.task_achievement_id_start);
			o.Write(d.task_cycle_id);
			o.Write(d.task_daily_id_end);
			o.Write(d.task_daily_id_start);
			o.Write(d.task_sub_cycle_id_end);
			o.Write(d.task_sub_cycle_id_start);
		}
	}
}
