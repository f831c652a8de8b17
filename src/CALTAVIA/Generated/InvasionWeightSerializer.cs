/*
 * Converts InvasionWeight to binary as a presence flag followed by invasion_id and weight as Int32
 * values.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class InvasionWeightSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (InvasionWeight)o);
		}

		public static InvasionWeight Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new InvasionWeight();
			d.invasion_id = o.ReadInt32();
			// No range check is made on weight, so zero or negative values read back unchanged. A
			// present record is 9 bytes.
			d.weight = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, InvasionWeight d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.invasion_id);
			o.Write(d.weight);
		}
	}
}
