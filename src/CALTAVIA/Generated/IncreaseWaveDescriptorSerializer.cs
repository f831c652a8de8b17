/*
 * Serializes IncreaseWaveDescriptor as a presence flag, the desc string through StringSerializer,
 * then increment and layer as Int32 and useLuaImpl as a bool.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class IncreaseWaveDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (IncreaseWaveDescriptor)o);
		}

		public static IncreaseWaveDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new IncreaseWaveDescriptor();
			d.desc = StringSerializer.Read(o);
			// desc has variable length, so increment begins wherever StringSerializer.Read stops.
			// Both sides must use StringSerializer for the text.
			d.increment = o.ReadInt32();
			d.layer = o.ReadInt32();
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}

		public static void Write(BinaryWriter o, IncreaseWaveDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.desc);
			o.Write(d.increment);
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
		}
	}
}
