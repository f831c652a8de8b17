/*
 * Converts a ConfFactionRoutineDungeonChapter to and from binary as a presence flag, then text
 * fields, the chapter id and bg3d_ordinal, and three arrays of dungeons, first-clear bonuses and
 * point rewards, each passed to its own array serializer. No lengths or tags separate the fields,
 * so a reader that falls one value out of step misreads every field after it.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionRoutineDungeonChapterSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionRoutineDungeonChapter)o);
		}

		public static ConfFactionRoutineDungeonChapter Read(System.IO.BinaryReader o)
		{
			// A false flag means Write was given null; nothing further is read and null is
			// returned.
			if (!o.ReadBoolean()) return null;
			ConfFactionRoutineDungeonChapter d = new ConfFactionRoutineDungeonChapter();
			d.background_sprite = StringSerializer.Read(o);
			d.bg3d_ordinal = o.ReadInt32();
			d.dungeons = ArrayConfFactionRoutineDungeonSerializer.Read(o);
			d.first_time_clear_bonuses = ArrayConfBonusSerializer.Read(o);
			d.id = o.ReadInt32();
			d.introduction = StringSerializer.Read(o);
			d.name = StringSerializer.Read(o);
			d.point_rewards = ArrayConfFactionRoutineDungeonPointRewardSerializer.Read(o);
			d.title = StringSerializer.Read(o);
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionRoutineDungeonChapter d)
		{
			// The flag is written before the null check so that Read can tell whether any field
			// bytes follow.
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.background_sprite);
			o.Write(d.bg3d_ordinal);
			ArrayConfFactionRoutineDungeonSerializer.Write(o, d.dungeons);
			ArrayConfBonusSerializer.Write(o, d.first_time_clear_bonuses);
			o.Write(d.id);
			StringSerializer.Write(o, d.introduction);
			StringSerializer.Write(o, d.name);
			ArrayConfFactionRoutineDungeonPointRewardSerializer.Write(o, d.point_rewards);
			StringSerializer.Write(o, d.title);
		}
	}

	#pragma warning restore 219, 162
}
