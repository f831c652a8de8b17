/*
 * Converts a ConfFactionRoutineDungeonRewardCountDistribution to binary and back as a presence
 * flag, the distributed_counts integer array through its array serializer, then faction_level read
 * as a 4-byte integer.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionRoutineDungeonRewardCountDistributionSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionRoutineDungeonRewardCountDistribution)o);
		}

		public static ConfFactionRoutineDungeonRewardCountDistribution Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionRoutineDungeonRewardCountDistribution d = new ConfFactionRoutineDungeonRewardCountDistribution();
			// The array comes before faction_level in the stream, so the whole array must be
			// consumed before the level can be read.
			d.distributed_counts = ArrayInt32Serializer.Read(o);
			d.faction_level = o.ReadInt32();
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionRoutineDungeonRewardCountDistribution d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayInt32Serializer.Write(o, d.distributed_counts);
			o.Write(d.faction_level);
		}
	}

	#pragma warning restore 219, 162
}
