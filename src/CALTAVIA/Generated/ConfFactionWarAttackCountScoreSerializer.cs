/*
 * Reads and writes a ConfFactionWarAttackCountScore as a presence flag followed by attackCount and
 * then score, both read as 4-byte integers.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionWarAttackCountScoreSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionWarAttackCountScore)o);
		}

		public static ConfFactionWarAttackCountScore Read(System.IO.BinaryReader o)
		{
			// ReadBoolean treats any nonzero byte as true, so only a zero byte yields null.
			if (!o.ReadBoolean()) return null;
			ConfFactionWarAttackCountScore d = new ConfFactionWarAttackCountScore();
			d.attackCount = o.ReadInt32();
			d.score = o.ReadInt32();
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionWarAttackCountScore d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.attackCount);
			o.Write(d.score);
		}
	}

	#pragma warning restore 219, 162
}
