/*
 * Serializes a ConfCleanoutCondition as a presence flag, the condition type stored as a 32-bit
 * int, and greater_than_value, which totals 9 bytes when present.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfCleanoutConditionSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfCleanoutCondition)o); }
		public static ConfCleanoutCondition Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfCleanoutCondition d = new ConfCleanoutCondition();
			// The stored int is cast to CleanoutConditionType without a range check, so values
			// outside the enum pass through unchanged.
			d.contition_type = (CleanoutConditionType)o.ReadInt32();
			d.greater_than_value = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfCleanoutCondition d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write((int)d.contition_type);
			o.Write(d.greater_than_value);
		}
	}
}
