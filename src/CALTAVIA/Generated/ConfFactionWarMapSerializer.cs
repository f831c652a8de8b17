/*
 * Reads and writes a ConfFactionWarMap. After the presence flag come the cities array through
 * ArrayConfIntListDictSerializer, the map id, the map name, and the names string array.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionWarMapSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionWarMap)o);
		}

		public static ConfFactionWarMap Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionWarMap d = new ConfFactionWarMap();
			// cities leads the stream, and its serializer must leave the reader exactly at the id
			// for the later fields to line up.
			d.cities = ArrayConfIntListDictSerializer.Read(o);
			d.id = o.ReadInt32();
			d.mapName = StringSerializer.Read(o);
			d.names = ArrayStringSerializer.Read(o);
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionWarMap d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfIntListDictSerializer.Write(o, d.cities);
			o.Write(d.id);
			StringSerializer.Write(o, d.mapName);
			ArrayStringSerializer.Write(o, d.names);
		}
	}

	#pragma warning restore 219, 162
}
