/*
 * Serializes a ConfCity.ConfCityChangeCondition as a presence flag followed by finished_task_id
 * and stage_id, which is 9 bytes when present and 1 byte when null.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfCity_ConfCityChangeConditionSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfCity.ConfCityChangeCondition)o); }
		public static ConfCity.ConfCityChangeCondition Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfCity.ConfCityChangeCondition d = new ConfCity.ConfCityChangeCondition();
			// Both fields are 32-bit ints, so swapping their order on one side would go undetected
			// and silently exchange the two values.
			d.finished_task_id = o.ReadInt32();
			d.stage_id = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfCity.ConfCityChangeCondition d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.finished_task_id);
			o.Write(d.stage_id);
		}
	}
}
