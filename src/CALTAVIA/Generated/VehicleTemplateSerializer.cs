/*
 * Serializes VehicleTemplate as a presence flag followed by twelve fields in name order. These mix
 * Int32 and Int64 numbers, strings via StringSerializer, shapeData via
 * Poli_ShapeMetadataSerializer, shapeType as an Int32, and the states array via
 * ArrayVehicleTemplate_StateDataSerializer. Read and Write list the fields in the same order, and
 * the interface members forward to them.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class VehicleTemplateSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (VehicleTemplate)o);
		}
		public static VehicleTemplate Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			VehicleTemplate d = new VehicleTemplate();
			d.AI = o.ReadInt32 ();
			d.assetsBundlePath = StringSerializer.Read (o);
			d.born_action = StringSerializer.Read (o);
			d.id = o.ReadInt32 ();
			d.move_action = StringSerializer.Read (o);
			// move_speed_abs is read as an eight-byte Int64, so Write's overload for it has to
			// emit the same width or every later field shifts.
			d.move_speed_abs = o.ReadInt64 ();
			d.name = StringSerializer.Read (o);
			d.shapeData = Poli_ShapeMetadataSerializer.Read (o);
			// Undefined AreaShapeType numbers are cast through unchecked.
			d.shapeType = (AreaShapeType)o.ReadInt32 ();
			d.stand_action = StringSerializer.Read (o);
			d.states = ArrayVehicleTemplate_StateDataSerializer.Read (o);
			d.text = StringSerializer.Read (o);
			return d;
		}
		public static void Write (BinaryWriter o, VehicleTemplate d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.AI);
			StringSerializer.Write (o, d.assetsBundlePath);
			StringSerializer.Write (o, d.born_action);
			o.Write (d.id);
			StringSerializer.Write (o, d.move_action);
			o.Write (d.move_speed_abs);
			StringSerializer.Write (o, d.name);
			Poli_ShapeMetadataSerializer.Write (o, d.shapeData);
			o.Write ((int)d.shapeType);
			StringSerializer.Write (o, d.stand_action);
			ArrayVehicleTemplate_StateDataSerializer.Write (o, d.states);
			StringSerializer.Write (o, d.text);
		}
	}
}
