/*
 * Converts a ConfFactionWarPersonalBonus to and from binary as a presence flag, the bonuses array
 * handled by ArrayConfBonusSerializer, then rankThreshold read as a 4-byte integer.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionWarPersonalBonusSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionWarPersonalBonus)o);
		}

		public static ConfFactionWarPersonalBonus Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionWarPersonalBonus d = new ConfFactionWarPersonalBonus();
			d.bonuses = ArrayConfBonusSerializer.Read(o);
			d.rankThreshold = o.ReadInt32();
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionWarPersonalBonus d)
		{
			// The flag byte is written even for null, so a null entry still takes one byte and
			// Read stays aligned.
			o.Write(d != null);
			if (d == null) return;
			ArrayConfBonusSerializer.Write(o, d.bonuses);
			o.Write(d.rankThreshold);
		}
	}

	#pragma warning restore 219, 162
}
