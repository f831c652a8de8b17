/*
 * Serializes a SectorCylinderMetadata like Sector2DMetadataSerializer, but with FFVector3 center
 * and dir and an extra height float, in the order angle_0_1, center, dir, height, radius.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class SectorCylinderMetadataSerializer : IConfigSerializer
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
			Write(writer, (SectorCylinderMetadata)o);
		}

		public static SectorCylinderMetadata Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			SectorCylinderMetadata d = new SectorCylinderMetadata();

			d.angle_0_1 = o.ReadSingle(); // float
			d.center = FFVector3Serializer.Read(o); // FFVector3
			d.dir = FFVector3Serializer.Read(o); // FFVector3
			// height and radius are adjacent floats with the same encoding, so swapping their
			// order on only one side would exchange them silently.
			d.height = o.ReadSingle(); // float
			d.radius = o.ReadSingle(); // float

			return d;
		}

		public static void Write(BinaryWriter o, SectorCylinderMetadata d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.angle_0_1); // float
			FFVector3Serializer.Write(o, d.center); // FFVector3
			FFVector3Serializer.Write(o, d.dir); // FFVector3
			o.Write(d.height); // float
			o.Write(d.radius); // float
		}
	}
}
