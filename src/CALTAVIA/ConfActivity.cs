/*
 * Holds one activity's configuration as read from XML. It combines level, VIP and server-day gates
 * with several ways to describe when the activity runs: a fixed begin and end pair, relative start
 * and end spans, a weekday mask and a weeks list. The nested FixedTime and OpenCondition types
 * only group values; nothing here evaluates them.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA {
    [Serializable]
    [XmlType("activity")]
    public class ConfActivity {
		[Serializable]
        public class FixedTime {
            public DateTime begin_time;
            public DateTime end_time;
        }

		[Serializable]
		public class OpenCondition {
			public ActivityConditionType condition_type;
			public int key;
			public int value;
		}

        [ID]
        public int id;
        public int scrollId;
        public int open_server_day = 0;
        [Optional]
        public int first_new_id;
        public int role_level = 0;
        [Optional]
        public int close_role_level;

        public int dungeonId = 0;
        [Optional]
        public int priority;
        [Optional]
        public int open_vip_level;
        /// <summary>
        /// The default sets all seven low bits (0b1111111 = 127), one bit per weekday.
        /// </summary>
        public int open_week_days = 0b1111111;

        public SerializableTimeSpan relative_start_time;
		public SerializableTimeSpan relative_end_time;
        public bool show_in_main_town = false;
        public bool relative_from_today_zero_hour = false;
        public bool open_activity_latter_begin_time;

        [Locale]
        public string name;

        [Optional, Sprite]
        public string icon;
        [Optional, Sprite]
        public string tabBg;
        [Optional, Sprite]
        public string tabSelectBg;

        [Optional, Locale]
        public string main_description;
        [Optional, Locale]
        public string sub_description;

        public ModuleName module;

        public ActivityType activity_type;
        public ActivityRefreshType refresh_type;
        public FixedTime fixedTime;
        public DateTime open_server_latest_time;
        /// <summary>
        /// The initializer is DateTime.MinValue, the earliest representable date, so it is also the
        /// value when the data omits it.
        /// </summary>
        public DateTime open_server_earliest_time = DateTime.MinValue;

        [Optional]
        public int[] weeks;

		public ConfRegulation regulation;
    }
}
