/*
 * Reads and writes GetRandomPostionAroundTargetDescriptor as a presence flag, then the blackboard
 * name string, layer as Int32, radius as a four-byte float and useLuaImpl as one byte.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class GetRandomPostionAroundTargetDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (GetRandomPostionAroundTargetDescriptor)o);
		}

		public static GetRandomPostionAroundTargetDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new GetRandomPostionAroundTargetDescriptor();
			// The string comes first and StringSerializer sets its length, so every later field's
			// offset depends on it. Reordering these reads breaks all existing data.
			d.blackBoardDataName = StringSerializer.Read(o);
			d.layer = o.ReadInt32();
			d.radius = o.ReadSingle();
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}

		public static void Write(BinaryWriter o, GetRandomPostionAroundTargetDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.blackBoardDataName);
			o.Write(d.layer);
			o.Write(d.radius);
			o.Write(d.useLuaImpl);
		}
	}
}
