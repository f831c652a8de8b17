/*
 * Serializes a ConfFactionWarArea as its name, an area-type enum stored as an int, a list of map
 * ids, and openTimeAfterWarLaunched stored as whole seconds in an 8-byte integer.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionWarAreaSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionWarArea)o);
		}

		public static ConfFactionWarArea Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionWarArea d = new ConfFactionWarArea();
			d.areaName = StringSerializer.Read(o);
			d.areaType = (FactionWarAreaType)o.ReadInt32();
			d.mapIds = ArrayInt32Serializer.Read(o);
			// Stored seconds become ticks at 10,000,000 per second, so a stored 1800 gives
			// 18,000,000,000 ticks, thirty minutes; Write divides back and drops any fraction.
			d.openTimeAfterWarLaunched = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionWarArea d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.areaName);
			o.Write((int)d.areaType);
			ArrayInt32Serializer.Write(o, d.mapIds);
			o.Write(d.openTimeAfterWarLaunched.Ticks / 10000000L);
		}
	}

	#pragma warning restore 219, 162
}
