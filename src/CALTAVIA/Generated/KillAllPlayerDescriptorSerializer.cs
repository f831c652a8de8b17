/*
 * Converts KillAllPlayerDescriptor to and from binary as a presence flag, layer as Int32 and
 * useLuaImpl as a bool.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class KillAllPlayerDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (KillAllPlayerDescriptor)o);
		}

		public static KillAllPlayerDescriptor Read(BinaryReader o)
		{
			// A present descriptor is six bytes. A false first byte gives null and nothing more is
			// read.
			if (!o.ReadBoolean()) return null;
			var d = new KillAllPlayerDescriptor();
			d.layer = o.ReadInt32();
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}

		public static void Write(BinaryWriter o, KillAllPlayerDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
		}
	}
}
