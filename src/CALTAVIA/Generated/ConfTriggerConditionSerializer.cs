/*
 * Converts a ConfTriggerCondition record to and from a binary stream, behind a leading presence
 * flag. Dates pass through TimeUtil as 64-bit values, and the two time spans are stored as whole
 * seconds. Read and Write must agree on both the field order and these conversions.
 */
using System;
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTriggerConditionSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfTriggerCondition)o);
		 }
		public static ConfTriggerCondition Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfTriggerCondition();

			d.cosplay_group_id = o.ReadInt32();
			d.cosplay_npc_id = o.ReadInt32();
			d.dateTimeFrom = TimeUtil.CTimeToDate(o.ReadInt64());
			d.dateTimeTo = TimeUtil.CTimeToDate(o.ReadInt64());
			d.hasDateTime = o.ReadBoolean();
			d.hasTimeSpan = o.ReadBoolean();
			d.id = o.ReadInt32();
			d.level = o.ReadInt32();
			d.operation = (Metadata.ConditionOperation)o.ReadInt32();
			d.taskID = o.ReadInt32();
			d.taskStatus = (Metadata.TaskConditionStatus)o.ReadInt32();
			// Seconds on the stream become ticks here, so 90 stored seconds give 900,000,000
			// ticks.
			d.timeFrom = new SerializableTimeSpan(o.ReadInt64() * TimeSpan.TicksPerSecond);
			d.timeTo = new SerializableTimeSpan(o.ReadInt64() * TimeSpan.TicksPerSecond);
			return d;
		}

		public static void Write(BinaryWriter o, ConfTriggerCondition d)
		{
			o.Write((d != null));
			if (d == null)
				return;
			o.Write(d.cosplay_group_id);
			o.Write(d.cosplay_npc_id);
			o.Write(TimeUtil.DateToCTime(d.dateTimeFrom));
			o.Write(TimeUtil.DateToCTime(d.dateTimeTo));
			o.Write(d.hasDateTime);
			o.Write(d.hasTimeSpan);
			o.Write(d.id);
			o.Write(d.level);
			o.Write((int)d.operation);
			o.Write(d.taskID);
			o.Write((int)d.taskStatus);
			// Integer division drops any fraction of a second: a 90.5-second span (905,000,000
			// ticks) is written as 90 and reads back as exactly 90 seconds.
			o.Write(d.timeFrom.Ticks / TimeSpan.TicksPerSecond);
			o.Write(d.timeTo.Ticks / TimeSpan.TicksPerSecond);
		}
		
	}
}
