/*
 * Converts WormholeUnitMetadata to and from the stream as a presence flag followed by sixteen
 * fields in name order. These include the activeCondition and type enums as Int32 values, the
 * exits list through ListWormholeExitSerializer, three FFVector3 values, a shape through
 * Poli_ShapeMetadataSerializer, and the showName string. Read and Write must stay aligned field by
 * field, and the interface members forward to them.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class WormholeUnitMetadataSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (WormholeUnitMetadata)o);
		}
		public static WormholeUnitMetadata Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			WormholeUnitMetadata d = new WormholeUnitMetadata();
			// activeCondition comes first and is cast from Int32 without checking that it is a
			// defined Area_In_Or_Out value.
			d.activeCondition = (Area_In_Or_Out)o.ReadInt32 ();
			d.delayTime = o.ReadSingle ();
			d.enable = o.ReadBoolean ();
			// exits sits between enable and group, so its whole encoded length must be consumed
			// before group is read.
			d.exits = ListWormholeExitSerializer.Read (o);
			d.group = o.ReadInt32 ();
			d.id = o.ReadInt32 ();
			d.isShowName = o.ReadBoolean ();
			d.nameDistance = o.ReadSingle ();
			d.nameHeight = o.ReadSingle ();
			d.orientation = FFVector3Serializer.Read (o);
			d.position = FFVector3Serializer.Read (o);
			d.scale = FFVector3Serializer.Read (o);
			d.shape = Poli_ShapeMetadataSerializer.Read (o);
			d.showName = StringSerializer.Read (o);
			d.type = (StageUnitMetadataType)o.ReadInt32 ();
			d.wormholeUnitTemplateID = o.ReadInt32 ();
			return d;
		}
		public static void Write (BinaryWriter o, WormholeUnitMetadata d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write ((int)d.activeCondition);
			o.Write (d.delayTime);
			o.Write (d.enable);
			ListWormholeExitSerializer.Write (o, d.exits);
			o.Write (d.group);
			o.Write (d.id);
			o.Write (d.isShowName);
			o.Write (d.nameDistance);
			o.Write (d.nameHeight);
			FFVector3Serializer.Write (o, d.orientation);
			FFVector3Serializer.Write (o, d.position);
			FFVector3Serializer.Write (o, d.scale);
			Poli_ShapeMetadataSerializer.Write (o, d.shape);
			StringSerializer.Write (o, d.showName);
			o.Write ((int)d.type);
			o.Write (d.wormholeUnitTemplateID);
		}
	}
}
