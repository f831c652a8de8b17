/*
 * Reads and writes a ConfFactionWarFactionBonus as a presence flag, the bonuses array through
 * ArrayConfBonusSerializer, then rank read as a 4-byte integer.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionWarFactionBonusSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionWarFactionBonus)o);
		}

		public static ConfFactionWarFactionBonus Read(System.IO.BinaryReader o)
		{
			// A zero flag byte means null, and no further bytes are read for this entry.
			if (!o.ReadBoolean()) return null;
			ConfFactionWarFactionBonus d = new ConfFactionWarFactionBonus();
			d.bonuses = ArrayConfBonusSerializer.Read(o);
			d.rank = o.ReadInt32();
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionWarFactionBonus d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfBonusSerializer.Write(o, d.bonuses);
			o.Write(d.rank);
		}
	}

	#pragma warning restore 219, 162
}
