/*
 * Reads and writes one task trigger requirement, which holds value, date and time bounds, an
 * activity type, parameters and a trigger type, in the order shared by Read and Write.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTask_Trigger_RequirementSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTask.Trigger_Requirement)o); }
		public static ConfTask.Trigger_Requirement Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfTask.Trigger_Requirement();
			// The fixed-size parts add up to 37 bytes: 1 presence, 4 activity, 8 max_date, 4
			// max_value, 8 min_date, 4 min_value, 4 param and 4 trigger type; the two strings and
			// param_set come on top of that.
			d.activity_param = (ActivityType)o.ReadInt32();
			// Both date bounds are stored as 64-bit values and go through TimeUtil in each
			// direction, while the matching time bounds are kept as separate strings.
			d.max_date = TimeUtil.CTimeToDate(o.ReadInt64());
			d.max_time = StringSerializer.Read(o);
			d.max_value = o.ReadInt32();
			d.min_date = TimeUtil.CTimeToDate(o.ReadInt64());
			d.min_time = StringSerializer.Read(o);
			d.min_value = o.ReadInt32();
			d.param = o.ReadInt32();
			d.param_set = ArrayInt32Serializer.Read(o);
			d.trigger_type = (TaskTriggerType)o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfTask.Trigger_Requirement d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write((int)d.activity_param);
			o.Write(TimeUtil.DateToCTime(d.max_date));
			StringSerializer.Write(o, d.max_time);
			o.Write(d.max_value);
			o.Write(TimeUtil.DateToCTime(d.min_date));
			StringSerializer.Write(o, d.min_time);
			o.Write(d.min_value);
			o.Write(d.param);
			ArrayInt32Serializer.Write(o, d.param_set);
			o.Write((int)d.trigger_type);
		}
	}
}
