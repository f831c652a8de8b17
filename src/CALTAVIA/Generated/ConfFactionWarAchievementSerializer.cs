/*
 * Reads and writes a ConfFactionWarAchievement as a presence flag, the bonuses array through
 * ArrayConfBonusSerializer, then id and requiredScore read as 4-byte integers. Both methods share
 * one field order, and changing it in either one makes existing data misread.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionWarAchievementSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionWarAchievement)o);
		}

		public static ConfFactionWarAchievement Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionWarAchievement d = new ConfFactionWarAchievement();
			d.bonuses = ArrayConfBonusSerializer.Read(o);
			d.id = o.ReadInt32();
			d.requiredScore = o.ReadInt32();
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionWarAchievement d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfBonusSerializer.Write(o, d.bonuses);
			o.Write(d.id);
			o.Write(d.requiredScore);
		}
	}

	#pragma warning restore 219, 162
}
