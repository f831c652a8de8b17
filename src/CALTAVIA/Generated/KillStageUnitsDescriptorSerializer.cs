/*
 * Converts a KillStageUnitsDescriptor to and from a binary stream. The layout is a presence flag,
 * the layer integer, the picker through AIPickDataSerializer, then useLuaImpl.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class KillStageUnitsDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (KillStageUnitsDescriptor)o);
		}

		public static KillStageUnitsDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new KillStageUnitsDescriptor();
			d.layer = o.ReadInt32();
			// The nested picker is read inline from the same stream, so its bytes must sit between
			// layer and useLuaImpl exactly where Write placed them.
			d.picker = AIPickDataSerializer.Read(o);
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}

		public static void Write(BinaryWriter o, KillStageUnitsDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.layer);
			AIPickDataSerializer.Write(o, d.picker);
			o.Write(d.useLuaImpl);
		}
	}
}
