/*
 * Converts VehicleUnitMetaData to and from the stream: a presence flag, group and id, orientation
 * and position through FFVector3Serializer, then startStateIndex, type as an Int32, and
 * vehicleTemplateId. Read and Write share this order field by field, and the interface members
 * forward to them.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class VehicleUnitMetaDataSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (VehicleUnitMetaData)o);
		}
		public static VehicleUnitMetaData Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			VehicleUnitMetaData d = new VehicleUnitMetaData();
			d.group = o.ReadInt32 ();
			d.id = o.ReadInt32 ();
			d.orientation = FFVector3Serializer.Read (o);
			d.position = FFVector3Serializer.Read (o);
			d.startStateIndex = o.ReadInt32 ();
			// type is stored as its integer value, and any Int32 read back becomes a
			// StageUnitMetadataType even when no member has that value.
			d.type = (StageUnitMetadataType)o.ReadInt32 ();
			d.vehicleTemplateId = o.ReadInt32 ();
			return d;
		}
		public static void Write (BinaryWriter o, VehicleUnitMetaData d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.group);
			o.Write (d.id);
			FFVector3Serializer.Write (o, d.orientation);
			FFVector3Serializer.Write (o, d.position);
			o.Write (d.startStateIndex);
			o.Write ((int)d.type);
			o.Write (d.vehicleTemplateId);
		}
	}
}
