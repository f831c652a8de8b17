/*
 * Serializes a RotateToCharacterDurationDescriptor as a presence byte, layer, speed and time
 * through RandomSingleSerializer, then useLuaImpl.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class RotateToCharacterDurationDescriptorSerializer : IConfigSerializer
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
			Write(writer, (RotateToCharacterDurationDescriptor)o);
		}

		public static RotateToCharacterDurationDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			RotateToCharacterDurationDescriptor d = new RotateToCharacterDurationDescriptor();

			d.layer = o.ReadInt32(); // int
			// speed precedes time and both share one layout. Swapping them in only Read or only
			// Write would exchange the values without any read error.
			d.speed = RandomSingleSerializer.Read(o); // RandomSingle
			d.time = RandomSingleSerializer.Read(o); // RandomSingle
			// useLuaImpl follows two variable-size RandomSingle blocks, so its offset depends on
			// whether speed and time were null.
			d.useLuaImpl = o.ReadBoolean(); // bool

			return d;
		}

		public static void Write(BinaryWriter o, RotateToCharacterDurationDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.layer); // int
			RandomSingleSerializer.Write(o, d.speed); // RandomSingle
			RandomSingleSerializer.Write(o, d.time); // RandomSingle
			o.Write(d.useLuaImpl); // bool
		}
	}
}
