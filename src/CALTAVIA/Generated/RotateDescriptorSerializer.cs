/*
 * Serializes a RotateDescriptor as a presence byte, then angle and time through
 * RandomSingleSerializer with layer between them, and useLuaImpl last.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class RotateDescriptorSerializer : IConfigSerializer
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
			Write(writer, (RotateDescriptor)o);
		}

		public static RotateDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			RotateDescriptor d = new RotateDescriptor();

			// angle and time share the nested layout, so only their positions around layer tell
			// them apart. With both present, the body is 9+4+9+1 = 23 bytes after the flag.
			d.angle = RandomSingleSerializer.Read(o); // RandomSingle
			d.layer = o.ReadInt32(); // int
			d.time = RandomSingleSerializer.Read(o); // RandomSingle
			d.useLuaImpl = o.ReadBoolean(); // bool

			return d;
		}

		public static void Write(BinaryWriter o, RotateDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;

			RandomSingleSerializer.Write(o, d.angle); // RandomSingle
			o.Write(d.layer); // int
			RandomSingleSerializer.Write(o, d.time); // RandomSingle
			o.Write(d.useLuaImpl); // bool
		}
	}
}
