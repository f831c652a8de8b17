/*
 * Serializes a RotateToCharacterDescriptor as a presence byte, layer, rotateToLeader, time through
 * RandomSingleSerializer and useLuaImpl, with Read mirroring Write field for field.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class RotateToCharacterDescriptorSerializer : IConfigSerializer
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
			Write(writer, (RotateToCharacterDescriptor)o);
		}

		public static RotateToCharacterDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			RotateToCharacterDescriptor d = new RotateToCharacterDescriptor();

			d.layer = o.ReadInt32(); // int
			d.rotateToLeader = o.ReadBoolean(); // bool
			// time carries its own presence byte, so the body after the outer flag is 7 bytes when
			// time is null and 15 when present (4+1+9+1).
			d.time = RandomSingleSerializer.Read(o); // RandomSingle
			d.useLuaImpl = o.ReadBoolean(); // bool

			return d;
		}

		public static void Write(BinaryWriter o, RotateToCharacterDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.layer); // int
			o.Write(d.rotateToLeader); // bool
			RandomSingleSerializer.Write(o, d.time); // RandomSingle
			o.Write(d.useLuaImpl); // bool
		}
	}
}
