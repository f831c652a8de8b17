/*
 * Defines trigger conditions that gate content by role level, task status, time of day, date range
 * and cosplay state, combined by AND or OR. SerializableTimeSpan stores a span as day, hour,
 * minute and second fields and reads or writes it as XML element text. IsComplete evaluates each
 * check against the role, task and time managers and combines the results according to operation.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable]
	public class SerializableTimeSpan : IXmlSerializable
	{
		public int day;
		public int hour;
		public int minute;
		public int second;

		public SerializableTimeSpan()
		{
		}

		/// <summary>
		/// Splits the ticks into fields, and sub-second parts are lost; for example, ticks for 1.5
		/// seconds give second = 1.
		/// </summary>
		public SerializableTimeSpan(long ticks)
		{
			Set(new TimeSpan(ticks));
		}

		public long Ticks { get { return ToTimeSpan().Ticks; } }

		/// <summary>Whole seconds of the span.</summary>
		public long Seconds { get { return Ticks / TimeSpan.TicksPerSecond; } }

		public TimeSpan ToTimeSpan()
		{
			// TimeSpan's constructor carries overflowing fields over, so hour 25 adds a day.
			return new TimeSpan(day, hour, minute, second);
		}

		void Set(TimeSpan ts)
		{
			day = ts.Days;
			hour = ts.Hours;
			minute = ts.Minutes;
			second = ts.Seconds;
		}

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>Reads the span as element text ("d.hh:mm:ss" or an XML duration).</summary>
		public void ReadXml(System.Xml.XmlReader reader)
		{
			string text = reader.ReadElementContentAsString().Trim();
			TimeSpan ts;
			if (!TimeSpan.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, out ts))
				ts = System.Xml.XmlConvert.ToTimeSpan(text);
			Set(ts);
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			// Writes the invariant constant format "c", so 1 day 2 hours gives "1.02:00:00", which
			// the first parse in ReadXml accepts.
			writer.WriteString(ToTimeSpan().ToString("c", System.Globalization.CultureInfo.InvariantCulture));
		}
    }
	
    [Serializable, XmlType("triggercondition")]
	public class ConfTriggerCondition
	{
		[ID]
        public int                      id;
        public Metadata.ConditionOperation operation;
        [Optional]
		public int                      level;
        [Optional]
        [RefID(dict = typeof(ConfTask))]
        public int                      taskID;
        [Optional]
        public Metadata.TaskConditionStatus taskStatus;
        public bool                     hasTimeSpan;
        [Optional]
        public SerializableTimeSpan     timeFrom;
        [Optional]
        public SerializableTimeSpan     timeTo;
		[Optional]
		public bool					    hasDateTime;
		[Optional]
		public DateTime				    dateTimeFrom;
		[Optional]
		public DateTime				    dateTimeTo;
		
		[Optional]
		[RefID(dict = typeof(Metadata.NPCPresentTemplate))]
		public int 					    cosplay_npc_id;
		[Optional]
		public int 					    cosplay_group_id;
		
        public bool IsComplete()
        {
            // Without the role or the task manager, every condition counts as met.
            if (Bean<RoleMan>.Instance == null || Bean<TaskMan>.Instance == null)
            return true;
            
            // A level or taskID of 0 counts as met, and each cosplay check counts as met unless
            // its id is above 0.
            bool ret = false;
            
            // 等级条件
            bool level_cond_complete = (level == 0 || Bean<RoleMan>.Instance.GetLevel() >= level);
            
            // 任务条件
            bool task_cond_complete = (taskID == 0 || Bean<TaskMan>.Instance.IsTaskInStatus(taskID, taskStatus));
            
            // 当前时间在规定之间
            bool time_cond_complete = !hasTimeSpan;
            // Compares the server time of day in seconds against strict bounds. A range of 08:00
            // to 10:00 excludes 08:00:00 exactly, and a range whose end is earlier than its start,
            // such as 22:00 to 02:00, is never met.
            if (hasTimeSpan)
            {
                var timeStr = Bean<TimeMan>.Instance.CurrentServerTime("HH:mm:ss");
                var current	 = TimeSpan.Parse(timeStr);
                var timeBeginSpan = timeFrom.ToTimeSpan();
                var timeEndSpan = timeTo.ToTimeSpan();
                
                double compareSecond = current.TotalSeconds;

                time_cond_complete = compareSecond > timeBeginSpan.TotalSeconds && compareSecond < timeEndSpan.TotalSeconds;
            }

            bool msg_time_cond_complete = true;

            if (hasDateTime)
            {
                msg_time_cond_complete = Bean<TimeMan>.Instance.NowIsLaterThan(dateTimeFrom) && Bean<TimeMan>.Instance.NowIsEarlierThan(dateTimeTo);
            }
			
			bool cosplay_npc_cond_complete = true;
			if (cosplay_npc_id > 0)
			{
				cosplay_npc_cond_complete = cosplay_npc_id == Singleton<DataRun>.Instance.role.change_card_id;
			}
			
            bool cosplay_group_cond_complete = true;
			if (cosplay_group_id > 0)
            {
                cosplay_group_cond_complete = Bean<RoleMan>.Instance.IsNowChangeNPCMatchElement(cosplay_group_id);
            }

            // 或 与逻辑
            switch (operation)
            {
                // Unused checks count as met, so under ONEOFTHEM a row with level 0 passes
                // whatever the other checks give.
                case Metadata.ConditionOperation.ONEOFTHEM:
                    ret = level_cond_complete || task_cond_complete || time_cond_complete || msg_time_cond_complete || cosplay_npc_cond_complete || cosplay_group_cond_complete;
                    break;

                case Metadata.ConditionOperation.ALL:
                    ret = level_cond_complete && task_cond_complete && time_cond_complete && msg_time_cond_complete && cosplay_npc_cond_complete && cosplay_group_cond_complete;
                    break;
            }
            
            // Any other operation value leaves ret false.
            return ret;
		}
    }
}
