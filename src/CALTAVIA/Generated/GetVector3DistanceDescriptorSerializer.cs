/*
 * Serializes GetVector3DistanceDescriptor as a presence flag, the distanceDataName string, layer,
 * two BBVector3 values via BBVector3Serializer, then useLuaImpl.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class GetVector3DistanceDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (GetVector3DistanceDescriptor)o);
		}

		public static GetVector3DistanceDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new GetVector3DistanceDescriptor();
			d.distanceDataName = StringSerializer.Read(o);
			d.layer = o.ReadInt32();
			// position1 must be read before position2 because Write emits them in that order.
			// Swapping either side would silently exchange the two points.
			d.position1 = BBVector3Serializer.Read(o);
			d.position2 = BBVector3Serializer.Read(o);
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}

		public static void Write(BinaryWriter o, GetVector3DistanceDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.distanceDataName);
			o.Write(d.layer);
			BBVector3Serializer.Write(o, d.position1);
			BBVector3Serializer.Write(o, d.position2);
			// useLuaImpl comes last, so a nested vector record that writes more or fewer bytes
			// than it reads shifts this flag.
			o.Write(d.useLuaImpl);
		}
	}
}
