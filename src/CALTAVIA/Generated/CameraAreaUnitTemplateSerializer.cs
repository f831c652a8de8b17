/*
 * Converts Metadata.CameraAreaUnitTemplate to and from binary: a presence flag, behavoirType as an
 * Int32, id, three Single parameters, shapeType as an Int32, then text through StringSerializer.
 * Both enum fields are stored by numeric value, so renumbering a Type or AreaShapeType member
 * changes what existing data means.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class CameraAreaUnitTemplateSerializer : IConfigSerializer
	{
		public static Metadata.CameraAreaUnitTemplate Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.CameraAreaUnitTemplate();
			d.behavoirType = (Metadata.CameraAreaUnitTemplate.Type)o.ReadInt32();
			d.id = o.ReadInt32();
			d.param1 = o.ReadSingle();
			d.param2 = o.ReadSingle();
			d.param3 = o.ReadSingle();
			d.shapeType = (Metadata.AreaShapeType)o.ReadInt32();
			d.text = StringSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.CameraAreaUnitTemplate d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			// The fixed-size part before text is 4 + 4 + 12 + 4 = 24 bytes after the flag.
			o.Write((int)d.behavoirType);
			o.Write(d.id);
			o.Write(d.param1);
			o.Write(d.param2);
			o.Write(d.param3);
			o.Write((int)d.shapeType);
			StringSerializer.Write(o, d.text);
		}
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read (reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, System.Object o)
		{
			Write (writer, (Metadata.CameraAreaUnitTemplate)o);
		}
	}
}
