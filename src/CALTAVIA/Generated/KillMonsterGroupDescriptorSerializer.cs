/*
 * Converts a KillMonsterGroupDescriptor to and from a binary stream. The layout is a presence
 * flag, then group and layer as 32-bit integers, then the useLuaImpl flag. Read must take the
 * fields in exactly the order Write emits them.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class KillMonsterGroupDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (KillMonsterGroupDescriptor)o);
		}

		public static KillMonsterGroupDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new KillMonsterGroupDescriptor();
			d.group = o.ReadInt32();
			d.layer = o.ReadInt32();
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}

		public static void Write(BinaryWriter o, KillMonsterGroupDescriptor d)
		{
			// A false flag by itself encodes null, and Read returns null when it sees that flag.
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.group);
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
		}
	}
}
