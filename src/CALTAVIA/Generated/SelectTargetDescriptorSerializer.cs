/*
 * Serializes a SelectTargetDescriptor as a presence byte, layer, target through
 * AITargetDataSerializer, and useLuaImpl.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class SelectTargetDescriptorSerializer : IConfigSerializer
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
			// A null object casts to null and writes just a false flag. Any other type throws
			// InvalidCastException.
			Write(writer, (SelectTargetDescriptor)o);
		}

		public static SelectTargetDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			SelectTargetDescriptor d = new SelectTargetDescriptor();

			d.layer = o.ReadInt32(); // int
			// target sits between two primitives, so useLuaImpl is read correctly only if
			// AITargetDataSerializer's Read consumes exactly what its Write produced.
			d.target = AITargetDataSerializer.Read(o); // AITargetData
			d.useLuaImpl = o.ReadBoolean(); // bool

			return d;
		}

		public static void Write(BinaryWriter o, SelectTargetDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.layer); // int
			AITargetDataSerializer.Write(o, d.target); // AITargetData
			o.Write(d.useLuaImpl); // bool
		}
	}
}
