/*
 * Encodes Circle2DMetadata as a presence flag, center and dir through FFVector2Serializer, and
 * radius as a 4-byte float, reading and writing them in that order.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class Circle2DMetadataSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Circle2DMetadata)o);
		}

		public static Circle2DMetadata Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			Circle2DMetadata obj = new Circle2DMetadata();
			obj.center =  FFVector2Serializer.Read(o);
			obj.dir =  FFVector2Serializer.Read(o);
			// radius is read last and not checked, so zero or negative values come back exactly as
			// they were written.
			obj.radius =  o.ReadSingle();
			return obj;
		}

		public static void Write(BinaryWriter o, Circle2DMetadata d)
		{
			o.Write(d != null);
			if (d == null) return;
			FFVector2Serializer.Write(o, d.center);
			FFVector2Serializer.Write(o, d.dir);
			o.Write(d.radius);
		}
	}
}
