/*
 * Reads and writes VehicleTemplate.StateData, an animationName string and a stateID Int32, behind
 * a presence flag. The interface members forward to the static methods.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class VehicleTemplate_StateDataSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (VehicleTemplate.StateData)o);
		}
		public static VehicleTemplate.StateData Read (BinaryReader o) {
			// On false the reader stops after that one byte, mirroring Write's early return, so
			// nothing else of the record is expected.
			if (!o.ReadBoolean ()) return null;
			VehicleTemplate.StateData d = new VehicleTemplate.StateData();
			d.animationName = StringSerializer.Read (o);
			d.stateID = o.ReadInt32 ();
			return d;
		}
		public static void Write (BinaryWriter o, VehicleTemplate.StateData d) {
			o.Write (d != null);
			if (d == null) return;
			StringSerializer.Write (o, d.animationName);
			o.Write (d.stateID);
		}
	}
}
