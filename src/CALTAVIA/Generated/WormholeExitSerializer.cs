/*
 * Serializes WormholeExit as a presence flag, the single cameraYAxisAngel, orientation and
 * position through FFVector3Serializer, then stageID and weight as Int32 values. Read and Write
 * keep this order, and the interface members forward to them.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class WormholeExitSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (WormholeExit)o);
		}
		public static WormholeExit Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			WormholeExit d = new WormholeExit();
			// cameraYAxisAngel is the only floating value outside the vectors and is read as a
			// single.
			d.cameraYAxisAngel = o.ReadSingle ();
			d.orientation = FFVector3Serializer.Read (o);
			d.position = FFVector3Serializer.Read (o);
			d.stageID = o.ReadInt32 ();
			d.weight = o.ReadInt32 ();
			return d;
		}
		public static void Write (BinaryWriter o, WormholeExit d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.cameraYAxisAngel);
			FFVector3Serializer.Write (o, d.orientation);
			FFVector3Serializer.Write (o, d.position);
			o.Write (d.stageID);
			o.Write (d.weight);
		}
	}
}
