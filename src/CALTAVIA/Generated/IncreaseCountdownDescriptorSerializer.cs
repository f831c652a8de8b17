/*
 * Reads and writes IncreaseCountdownDescriptor as a presence flag, layer as Int32, time as a
 * four-byte float and useLuaImpl. A present record is ten bytes.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class IncreaseCountdownDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (IncreaseCountdownDescriptor)o);
		}

		public static IncreaseCountdownDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new IncreaseCountdownDescriptor();
			d.layer = o.ReadInt32();
			// time is a float, so reading it with ReadInt32 would consume the same four bytes but
			// give a wrong value.
			d.time = o.ReadSingle();
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}

		public static void Write(BinaryWriter o, IncreaseCountdownDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.layer);
			o.Write(d.time);
			o.Write(d.useLuaImpl);
		}
	}
}
