/*
 * Reads and writes the team-dungeon constants record: an id, play and reward counts, two invite
 * sprite paths, two boolean flags and a fight-power ratio, with the field order shared by Read and
 * Write.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTeamDungeonConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTeamDungeonConst)o); }
		public static ConfTeamDungeonConst Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfTeamDungeonConst();
			d.closeness_id = o.ReadInt32();
			d.default_invite_sprite = StringSerializer.Read(o);
			d.hide_room_notify_log = o.ReadBoolean();
			d.need_main_town_ui_clear_room_data = o.ReadBoolean();
			d.play_times = o.ReadInt32();
			d.reward_times = o.ReadInt32();
			d.three_room_invite_sprite = StringSerializer.Read(o);
			// wipe_fightpower_ratio is a 4-byte float; together with the other scalars and the
			// presence byte, a non-null record takes 19 bytes plus its two strings.
			d.wipe_fightpower_ratio = o.ReadSingle();
			return d;
		}
		public static void Write(BinaryWriter o, ConfTeamDungeonConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.closeness_id);
			StringSerializer.Write(o, d.default_invite_sprite);
			o.Write(d.hide_room_notify_log);
			o.Write(d.need_main_town_ui_clear_room_data);
			o.Write(d.play_times);
			o.Write(d.reward_times);
			StringSerializer.Write(o, d.three_room_invite_sprite);
			o.Write(d.wipe_fightpower_ratio);
		}
	}
}
