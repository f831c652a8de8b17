/*
 * Reads and writes a ConfFactionWarCity. After the presence flag come the amounts integer array,
 * the city and icon strings, then id, level and ponitsPerUnitTime read as 4-byte integers. Read
 * rebuilds the fields in the exact order Write emits them.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionWarCitySerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionWarCity)o);
		}

		public static ConfFactionWarCity Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionWarCity d = new ConfFactionWarCity();
			// amounts is first in the stream, so its serializer must consume exactly its own bytes
			// before the strings are read.
			d.amounts = ArrayInt32Serializer.Read(o);
			d.cityName = StringSerializer.Read(o);
			d.iconPath = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.level = o.ReadInt32();
			d.ponitsPerUnitTime = o.ReadInt32();
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionWarCity d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayInt32Serializer.Write(o, d.amounts);
			StringSerializer.Write(o, d.cityName);
			StringSerializer.Write(o, d.iconPath);
			o.Write(d.id);
			o.Write(d.level);
			o.Write(d.ponitsPerUnitTime);
		}
	}

	#pragma warning restore 219, 162
}
