/*
 * Serializes ZoneWeight as a presence flag, the Int32 weight and then the Int32 zone_id. The
 * interface members forward to the static methods.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class ZoneWeightSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (ZoneWeight)o);
		}
		public static ZoneWeight Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			ZoneWeight d = new ZoneWeight();
			// weight precedes zone_id here, the reverse of ZoneDistribution's id-then-weight,
			// because fields follow name order.
			d.weight = o.ReadInt32 ();
			d.zone_id = o.ReadInt32 ();
			return d;
		}
		public static void Write (BinaryWriter o, ZoneWeight d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.weight);
			o.Write (d.zone_id);
		}
	}
}
