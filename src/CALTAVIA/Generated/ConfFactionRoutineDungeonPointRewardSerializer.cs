/*
 * Reads and writes a ConfFactionRoutineDungeonPointReward, whose only field is an array of bonus
 * variations, behind a one-byte presence flag. A null object costs one byte, and a non-null one
 * adds whatever the array serializer writes.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionRoutineDungeonPointRewardSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionRoutineDungeonPointReward)o);
		}

		public static ConfFactionRoutineDungeonPointReward Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionRoutineDungeonPointReward d = new ConfFactionRoutineDungeonPointReward();
			d.variations = ArrayConfBonusSerializer.Read(o);
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionRoutineDungeonPointReward d)
		{
			// d != null becomes the flag byte; when it is false, nothing else is written.
			o.Write(d != null);
			if (d == null) return;
			ArrayConfBonusSerializer.Write(o, d.variations);
		}
	}

	#pragma warning restore 219, 162
}
