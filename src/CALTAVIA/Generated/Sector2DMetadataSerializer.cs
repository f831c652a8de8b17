/*
 * Serializes a Sector2DMetadata as a presence byte, angle_0_1 as a float, center and dir through
 * FFVector2Serializer, then radius as a float.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class Sector2DMetadataSerializer : IConfigSerializer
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
			Write(writer, (Sector2DMetadata)o);
		}

		public static Sector2DMetadata Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			Sector2DMetadata d = new Sector2DMetadata();

			// The two floats bracket the vectors: angle_0_1 is read first and radius last,
			// matching the order Write emits them. Neither value is range-checked here.
			d.angle_0_1 = o.ReadSingle(); // float
			d.center = FFVector2Serializer.Read(o); // FFVector2
			d.dir = FFVector2Serializer.Read(o); // FFVector2
			d.radius = o.ReadSingle(); // float

			return d;
		}

		public static void Write(BinaryWriter o, Sector2DMetadata d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.angle_0_1); // float
			FFVector2Serializer.Write(o, d.center); // FFVector2
			FFVector2Serializer.Write(o, d.dir); // FFVector2
			o.Write(d.radius); // float
		}
	}
}
