/*
 * Reads and writes WeatherMetadata as a presence flag, animIds through ArrayInt32Serializer, the
 * Int32 scendId, timeFrom and timeTo as strings, and the Int32 weight. The static Read and Write
 * walk the fields in the same order, and the interface members forward to them.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class WeatherMetadataSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (WeatherMetadata)o);
		}
		public static WeatherMetadata Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			WeatherMetadata d = new WeatherMetadata();
			d.animIds = ArrayInt32Serializer.Read (o);
			d.scendId = o.ReadInt32 ();
			// timeFrom and timeTo are kept as strings, and no parsing or ordering check happens
			// here.
			d.timeFrom = StringSerializer.Read (o);
			d.timeTo = StringSerializer.Read (o);
			d.weight = o.ReadInt32 ();
			return d;
		}
		public static void Write (BinaryWriter o, WeatherMetadata d) {
			o.Write (d != null);
			if (d == null) return;
			ArrayInt32Serializer.Write (o, d.animIds);
			o.Write (d.scendId);
			StringSerializer.Write (o, d.timeFrom);
			StringSerializer.Write (o, d.timeTo);
			o.Write (d.weight);
		}
	}
}
