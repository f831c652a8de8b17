/*
 * Serializes a RotateToPositionDescriptor as a presence byte, layer, position through
 * FFVector3Serializer, selfSpace, time through RandomSingleSerializer, and useLuaImpl.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class RotateToPositionDescriptorSerializer : IConfigSerializer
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
			Write(writer, (RotateToPositionDescriptor)o);
		}

		public static RotateToPositionDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			RotateToPositionDescriptor d = new RotateToPositionDescriptor();

			d.layer = o.ReadInt32(); // int
			// position and time are delegated to nested serializers in the same slots on both
			// sides. A change to either nested layout moves where selfSpace and useLuaImpl fall.
			d.position = FFVector3Serializer.Read(o); // FFVector3
			d.selfSpace = o.ReadBoolean(); // bool
			d.time = RandomSingleSerializer.Read(o); // RandomSingle
			d.useLuaImpl = o.ReadBoolean(); // bool

			return d;
		}

		public static void Write(BinaryWriter o, RotateToPositionDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.layer); // int
			FFVector3Serializer.Write(o, d.position); // FFVector3
			o.Write(d.selfSpace); // bool
			RandomSingleSerializer.Write(o, d.time); // RandomSingle
			o.Write(d.useLuaImpl); // bool
		}
	}
}
