/*
 * Serializes ZoneDistribution, an Int32 id followed by an Int32 weight, behind a presence flag.
 * The interface members forward to the static Read and Write.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class ZoneDistributionSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (ZoneDistribution)o);
		}
		public static ZoneDistribution Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			ZoneDistribution d = new ZoneDistribution();
			// Both fields are plain Int32 values, so a present record is 1 + 4 + 4 = 9 bytes.
			d.id = o.ReadInt32 ();
			d.weight = o.ReadInt32 ();
			return d;
		}
		public static void Write (BinaryWriter o, ZoneDistribution d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.id);
			o.Write (d.weight);
		}
	}
}
